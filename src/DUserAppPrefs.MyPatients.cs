using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Application level setup, allows the user to pick default values for flag,
	/// defindition, start up configuration and communition alerts.
	/// </summary>
	public partial class DUserAppPrefs : System.Windows.Forms.Form
	{
		/// <summary>
		/// If hospital visit has been checked then enable the hosp visit week combo,
		/// otherwise disable it.
		/// </summary>
		private void chkHospVisit_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				string sVal = "";
				if (chkHospVisit.Checked)
				{
					//	lazy load the combos datasource
					if (cboHospTimeframe.DataSource == null)
					{
						// The RelFlagTimeframes table is fetched once and cached in m_dsUserPrefs,
						// where the refs-unscheduled combo reuses it. Each combo binds to its own
						// copy so the two selections don't share one currency position.
						if (m_dsUserPrefs.Tables.IndexOf("RelFlagTimeframes") == -1)
						{
							m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelFlagTimeframes", false).Copy());
						}
						cboHospTimeframe.DisplayMember = "REL_TF_DESC";
						// DisplayMember is set before DataSource, and SelectedIndex is reset to -1
						// afterward, because binding selects the first row; the default lookup
						// below then runs only against an empty selection.
						cboHospTimeframe.DataSource = m_dsUserPrefs.Tables["RelFlagTimeframes"].Copy().DefaultView;
						cboHospTimeframe.SelectedIndex = -1;
					}
					//	if it's empty and there is a default
					if (cboHospTimeframe.SelectedIndex == -1)
					{
						// The default is applied only while nothing is selected, so re-checking
						// the box keeps a choice the user made earlier. A default code that
						// matches no row leaves the combo empty.
						if (cboHospTimeframe.Tag != null)
						{
							sVal = ((ParamSettings)cboHospTimeframe.Tag).dflt;
							if (sVal != "")
							{
								for (int inx = 0; inx < cboHospTimeframe.Items.Count; inx++)
								{
									DataRowView item = (DataRowView) cboHospTimeframe.Items[inx];
									if (sVal == item["REL_TF_CODE"].ToString())
									{
										cboHospTimeframe.SelectedIndex = inx;
										break;
									}
								}
							}
						}
					}
					cboHospTimeframe.Enabled = true;
				}
				else
				{
					cboHospTimeframe.Enabled = false;
				}
				// Every toggle, on or off, marks the flag page dirty.
				FlagIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// If refs unsched has been checked then enable the associated week combo,
		/// otherwise disable it.
		/// </summary>
		private void chkRefsUnsched_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				string sVal = "";
				if (chkRefsUnsched.Checked)
				{
					//	lazy load the combos datasource
					if (cboRefsUnschedTimeframe.DataSource == null)
					{
						// This shares the cached RelFlagTimeframes table with the hospital visit
						// combo.
						if (m_dsUserPrefs.Tables.IndexOf("RelFlagTimeframes") == -1)
						{
							m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelFlagTimeframes", false).Copy());
						}
						cboRefsUnschedTimeframe.DisplayMember = "REL_TF_DESC";
						cboRefsUnschedTimeframe.DataSource = m_dsUserPrefs.Tables["RelFlagTimeframes"].Copy().DefaultView;
						cboRefsUnschedTimeframe.SelectedIndex = -1;
					}
					//	if it's empty and there is a default
					if (cboRefsUnschedTimeframe.SelectedIndex == -1)
					{
						if (cboRefsUnschedTimeframe.Tag != null)
						{
							sVal = ((ParamSettings)cboRefsUnschedTimeframe.Tag).dflt;
							if (sVal != "")
							{
								for (int inx = 0; inx < cboRefsUnschedTimeframe.Items.Count; inx++)
								{
									DataRowView item = (DataRowView) cboRefsUnschedTimeframe.Items[inx];
									if (sVal == item["REL_TF_CODE"].ToString())
									{
										cboRefsUnschedTimeframe.SelectedIndex = inx;
										break;
									}
								}
							}
						}
					}
					cboRefsUnschedTimeframe.Enabled = true;
				}
				else
				{
					cboRefsUnschedTimeframe.Enabled = false;
				}
				FlagIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// The tab control validating, make sure there are no errors preent.
		/// </summary>
		private void utpcFlagSetup_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Catch any non numeric entries and swallow them.
		/// </summary>
		private void Timeframe_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//48 is the ascii for '0'
			//57 is the ascii for '9'
			//8 is the ascii for backspace
			if((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) e.Handled = true;			
		}

		private void cboLabTimeframe_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			FlagIsDirty(sender, e);
		}

		private void cboERTimeframe_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			FlagIsDirty(sender, e);		
		}

		private void cboUnERTimeframe_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			FlagIsDirty(sender, e);		
		}

		private void cboHospTimeframe_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			FlagIsDirty(sender, e);		
		}

		private void cboRefsUnschedTimeframe_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			FlagIsDirty(sender, e);		
		}

		private void cboAllTimeframe_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			FlagIsDirty(sender, e);
		}

		/// <summary>
		/// Handle the DPCP check being cleared or set.  Potentially code for this
		/// could live in an update event instead of here.
		/// </summary>
		private void chkDPCP_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				if (chkDPCP.Checked)
				{
					// Checking any provider criterion clears the error on chkNoPatients, since
					// choosing a criterion satisfies whatever that error reported.
					errDUserAppPrefs.SetError(chkNoPatients, string.Empty);
				}
				else
				{
				}
				DefIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Handle the case manager check being cleared or set.  Potentially code for this
		/// could live in an update event instead of here.
		/// </summary>
		private void chkCaseManager_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				if (chkCaseManager.Checked)
				{
					errDUserAppPrefs.SetError(chkNoPatients, string.Empty);
					//	enable the listbox
					ubtnEditSpecProv.Enabled = true;
					lstSpecProvTypes.Enabled = true;
				}
				else
				{
					// Unchecking case manager clears the specialty list's error, because the list
					// is disabled and can no longer be corrected.
					errDUserAppPrefs.SetError(lstSpecProvTypes, string.Empty);
					//	disable the listbox
					ubtnEditSpecProv.Enabled = false;
					lstSpecProvTypes.Enabled = false;
				}
				DefIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Handle the primary provider code being checked, as well as the dirty and error 
		/// flags for the page.
		/// </summary>
		private void chkPrimary_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
			
				string sVal = "";
				if (chkPrimary.Checked)
				{
					errDUserAppPrefs.SetError(chkNoPatients, string.Empty);

					//	lazy load the combos datasource
					if (cboPrimNumOfVisits.DataSource == null)
					{
						// NumOfVisits is built once and shared with cboBothNumOfVisits, so its
						// range comes from whichever combo's Tag is read first; the other combo's
						// lower and upper are never applied.
						if (m_dsUserPrefs.Tables.IndexOf("NumOfVisits") == -1)
						{
							int lower = 1;
							// With no Tag the list holds only the value 1. If lower is greater
							// than upper, the loop adds no rows and the combo stays empty. For
							// example, lower 1 and upper 5 give the rows 1, 2, 3, 4, 5.
							int upper = 1;    //  note this max is an asumption since the rad can not provide a max
							if (cboPrimNumOfVisits.Tag != null)
							{
								lower = Convert.ToInt32(((ParamSettings)cboPrimNumOfVisits.Tag).lower);
								upper = Convert.ToInt32(((ParamSettings)cboPrimNumOfVisits.Tag).upper);
							}
							DataTable dtNumOfVisits = new DataTable("NumOfVisits");
							dtNumOfVisits.Columns.Add("NUM", typeof(System.Int32));
							for (int inx = lower; inx <= upper; inx++)
							{
								DataRow dr = dtNumOfVisits.NewRow();
								dr["NUM"] = inx;
								dtNumOfVisits.Rows.Add(dr);
							}
							m_dsUserPrefs.Tables.Add(dtNumOfVisits);
						}
						cboPrimNumOfVisits.ValueMember = "NUM";
						cboPrimNumOfVisits.DataSource = m_dsUserPrefs.Tables["NumOfVisits"].Copy().DefaultView;
						cboPrimNumOfVisits.SelectedIndex = -1;
					}
					//	if it's empty and there is a default
					if (cboPrimNumOfVisits.SelectedIndex == -1)
					{
						if (cboPrimNumOfVisits.Tag != null)
						{
							sVal = ((ParamSettings)cboPrimNumOfVisits.Tag).dflt;
							if (sVal != "")
							{
								// FindString matches on the prefix of the item text, so a default
								// of "1" selects the first item that starts with "1". It returns
								// -1 when nothing matches, which leaves the combo empty.
								cboPrimNumOfVisits.SelectedIndex = cboPrimNumOfVisits.FindString(sVal);
							}
						}
					}
					cboPrimNumOfVisits.Enabled = true;

					//	lazy load the combos datasource
					if (cboPrimTimeframe.DataSource == null)
					{
						// The filtered RelPastTimeframes table is shared with the Both combo;
						// whichever of the two handlers runs first builds and filters it, and the
						// other reuses it.
						if (m_dsUserPrefs.Tables.IndexOf("RelPastTimeframes") == -1)
						{
							m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
							//	remove the T-1M timeframe from the table
							foreach(DataRow var in m_dsUserPrefs.Tables["RelPastTimeframes"].Rows)
							{
								if (var["REL_TF_CODE"].ToString() == "T-1M")
								{
									m_dsUserPrefs.Tables["RelPastTimeframes"].Rows.Remove(var);
									break;
								}
							}
							//	remove ALL --Time Unlimited-- from the tables
							foreach(DataRow var in m_dsUserPrefs.Tables["RelPastTimeframes"].Rows)
							{
								if (var["REL_TF_CODE"].ToString() == "ALL")
								{
									m_dsUserPrefs.Tables["RelPastTimeframes"].Rows.Remove(var);
									break;
								}
							}
						}
						cboPrimTimeframe.DisplayMember = "REL_TF_DESC";
						cboPrimTimeframe.ValueMember = "REL_TF_CODE";
						cboPrimTimeframe.DataSource = m_dsUserPrefs.Tables["RelPastTimeframes"].Copy().DefaultView;
						cboPrimTimeframe.SelectedIndex = -1;
					}
					//	if it's empty and there is a default
					if (cboPrimTimeframe.SelectedIndex == -1)
					{
						if (cboPrimTimeframe.Tag != null)
						{
							sVal = ((ParamSettings)cboPrimTimeframe.Tag).dflt;
							if (sVal != "")
							{
								for (int inx = 0; inx < cboPrimTimeframe.Items.Count; inx++)
								{
									DataRowView item = (DataRowView) cboPrimTimeframe.Items[inx];
									if (sVal == item["REL_TF_CODE"].ToString())
									{
										cboPrimTimeframe.SelectedIndex = inx;
										break;
									}
								}
							}
						}
					}
					cboPrimTimeframe.Enabled = true;
			
				}
					//	disable and clear both boxes
				else
				{
					cboPrimNumOfVisits.Enabled = false;
					cboPrimTimeframe.Enabled = false;
				}
				DefIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Handle the primary provider type code being checked, as well as the dirty and error 
		/// flags for the page.
		/// </summary>
		private void chkBoth_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
			
				string sVal = "";
				if (chkBoth.Checked)
				{
					errDUserAppPrefs.SetError(chkNoPatients, string.Empty);

					//	lazy load the combos datasource
					if (cboBothNumOfVisits.DataSource == null)
					{
						// This shares the NumOfVisits table with the Primary combo, so the Tag
						// range here is used only if this handler builds the table first.
						if (m_dsUserPrefs.Tables.IndexOf("NumOfVisits") == -1)
						{
							int lower = 1;
							int upper = 1;
							if (cboBothNumOfVisits.Tag != null)
							{
								lower = Convert.ToInt32(((ParamSettings)cboBothNumOfVisits.Tag).lower);
								upper = Convert.ToInt32(((ParamSettings)cboBothNumOfVisits.Tag).upper);
							}
							DataTable dtNumOfVisits = new DataTable("NumOfVisits");
							dtNumOfVisits.Columns.Add("NUM", typeof(System.Int32));
							for (int inx = lower; inx <= upper; inx++)
							{
								DataRow dr = dtNumOfVisits.NewRow();
								dr["NUM"] = inx;
								dtNumOfVisits.Rows.Add(dr);
							}
							m_dsUserPrefs.Tables.Add(dtNumOfVisits);
						}
						cboBothNumOfVisits.ValueMember = "NUM";
						cboBothNumOfVisits.DataSource = m_dsUserPrefs.Tables["NumOfVisits"].Copy().DefaultView;
						cboBothNumOfVisits.SelectedIndex = -1;
					}
					//	if it's empty and there is a default
					if (cboBothNumOfVisits.SelectedIndex == -1)
					{
						if (cboBothNumOfVisits.Tag != null)
						{
							sVal = ((ParamSettings)cboBothNumOfVisits.Tag).dflt;
							if (sVal != "")
							{
								cboBothNumOfVisits.SelectedIndex = cboBothNumOfVisits.FindString(sVal);
							}
						}
					}
					cboBothNumOfVisits.Enabled = true;

					//	lazy load the combos datasource
					if (cboBothTimeframe.DataSource == null)
					{
						if (m_dsUserPrefs.Tables.IndexOf("RelPastTimeframes") == -1)
						{
							m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
							//	remove the T-1M timeframe from the table
							foreach(DataRow var in m_dsUserPrefs.Tables["RelPastTimeframes"].Rows)
							{
								if (var["REL_TF_CODE"].ToString() == "T-1M")
								{
									m_dsUserPrefs.Tables["RelPastTimeframes"].Rows.Remove(var);
									break;
								}
							}
							//	remove ALL --Time Unlimited-- from the tables
							foreach(DataRow var in m_dsUserPrefs.Tables["RelPastTimeframes"].Rows)
							{
								if (var["REL_TF_CODE"].ToString() == "ALL")
								{
									m_dsUserPrefs.Tables["RelPastTimeframes"].Rows.Remove(var);
									break;
								}
							}
						}
						cboBothTimeframe.DisplayMember = "REL_TF_DESC";
						cboBothTimeframe.ValueMember = "REL_TF_CODE";
						cboBothTimeframe.DataSource = m_dsUserPrefs.Tables["RelPastTimeframes"].Copy().DefaultView;
						cboBothTimeframe.SelectedIndex = -1;
					}
					//	if it's empty and there is a default
					if (cboBothTimeframe.SelectedIndex == -1)
					{
						if (cboBothTimeframe.Tag != null)
						{
							sVal = ((ParamSettings)cboBothTimeframe.Tag).dflt;
							if (sVal != "")
							{
								for (int inx = 0; inx < cboBothTimeframe.Items.Count; inx++)
								{
									DataRowView item = (DataRowView) cboBothTimeframe.Items[inx];
									if (sVal == item["REL_TF_CODE"].ToString())
									{
										cboBothTimeframe.SelectedIndex = inx;
										break;
									}
								}
							}
						}
					}
					cboBothTimeframe.Enabled = true;
			
				}
					//	disable and clear both boxes
				else
				{
					cboBothNumOfVisits.Enabled = false;
					cboBothTimeframe.Enabled = false;
				}
				DefIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Standard validating event.  
		/// </summary>
		private void utpcDefMyPats_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Handle the no providers has been checked, which enables/disables a bunch of 
		/// controls.
		/// </summary>
		private void chkNoPatients_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				if (chkNoPatients.Checked)
				{
					// Disabling the provider combo raises cboDPCPProv_EnabledChanged, which
					// cascades to the labels, the four criteria check boxes and, through their
					// EnabledChanged handlers, the visit and timeframe combos.
					cboDPCPProv.Enabled = false;
					//	so the set primary as no patients wont trigger off
					errDUserAppPrefs.SetError(chkNoPatients, string.Empty);
				}
				else
				{
					// Setting the labels here as well as in EnabledChanged keeps them on even when
					// the combo has no selection; EnabledChanged would turn them off in that case.
					cboDPCPProv.Enabled = true;
					lblProvider.Enabled = true;
					lblProviderType.Enabled = true;
					lblNumOfVisits.Enabled = true;
				}
				DefIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Disable or enable the associated controls based on the result of the cbo's 
		/// enabled property.
		/// </summary>
		private void cboDPCPProv_EnabledChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				// The criteria stay disabled until a provider is actually selected, even if the
				// combo is enabled.
				if (cboDPCPProv.Enabled && cboDPCPProv.SelectedIndex != -1)
				{
					lblProvider.Enabled = true;
					lblProviderType.Enabled = true;
					lblNumOfVisits.Enabled = true;
					chkDPCP.Enabled = true;
					chkCaseManager.Enabled = true;
					chkPrimary.Enabled = true;
					chkBoth.Enabled = true;
				}
				else
				{
					lblProvider.Enabled = false;
					lblProviderType.Enabled = false;
					lblNumOfVisits.Enabled = false;
					chkDPCP.Enabled = false;
					chkCaseManager.Enabled = false;
					chkPrimary.Enabled = false;
					chkBoth.Enabled = false;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Handle the DPCP Provider Combo being altered to enable/disable the
		/// associated controls
		/// </summary>
		private void cboDPCPProv_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				if (cboDPCPProv.SelectedIndex != -1)
				{
					chkDPCP.Enabled = true;
					chkCaseManager.Enabled = true;
					chkPrimary.Enabled = true;
					chkBoth.Enabled = true;
				}
				else
				{
					chkDPCP.Enabled = false;
					chkCaseManager.Enabled = false;
					chkPrimary.Enabled = false;
					chkBoth.Enabled = false;
				}
				DefIsDirty(sender, e);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Handle the combo lazy load, then try to set a default provider.
		/// </summary>
		private void cboDPCPProv_DropDown(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				// The Users table is cached in m_dsUserPrefs, but the combo binds to a sorted
				// copy, so the cached table keeps its original order.
				if (cboDPCPProv.DataSource == null)
				{
			
					//	lazy load the combo box items
					if (m_dsUserPrefs.Tables.IndexOf("Users") == -1)
					{
						m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Users", false).Copy());
					}
					//sort the IEN table
					DataTable dt4 = m_dsUserPrefs.Tables["Users"].Copy();
					dt4.DefaultView.Sort = "Column1";
					//set the datasource for provider
					cboDPCPProv.DataSource = dt4.DefaultView;
					cboDPCPProv.DisplayMember = "Column1";
					// SelectedIndex is reset after binding so the current-user default below
					// applies only when there is no prior choice.
					cboDPCPProv.SelectedIndex = -1;
				}

				//	set the current user as default
				if (cboDPCPProv.SelectedIndex == -1)
				{
					// The logged-in user's DUZ is matched against each row's IEN. When no row
					// matches, the combo stays empty and the criteria stay disabled.
					string ien = iCareDocumentManager.Current.ConnectInfo.DUZ.ToString();
					if (ien != "")
					{
						for (int inx = 0; inx < cboDPCPProv.Items.Count; inx++)
						{
							DataRowView item = (DataRowView) cboDPCPProv.Items[inx];
							if (ien == item["IEN"].ToString())
							{
								cboDPCPProv.SelectedIndex = inx;
								break;
							}
						}
					}
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Respond to the primary section being enabled or disabled.
		/// </summary>
		private void chkPrimary_EnabledChanged(object sender, System.EventArgs e)
		{
		    try
		    {
				Cursor.Current = Cursors.WaitCursor;
				// The dependent combos are enabled only when the check box is both enabled and
				// checked, so disabling the provider cascade turns them off without clearing the
				// check.
				if (chkPrimary.Enabled && chkPrimary.Checked)
				{
					cboPrimNumOfVisits.Enabled = true;
					cboPrimTimeframe.Enabled = true;
				}
				else
				{
					cboPrimNumOfVisits.Enabled = false;
					cboPrimTimeframe.Enabled = false;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Respond to the Both section being enabled or disabled.
		/// </summary>
		private void chkBoth_EnabledChanged(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (chkBoth.Enabled && chkBoth.Checked)
				{
					cboBothNumOfVisits.Enabled = true;
					cboBothTimeframe.Enabled = true;
				}
				else
				{
					cboBothNumOfVisits.Enabled = false;
					cboBothTimeframe.Enabled = false;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Handle the edit specialty/provider types button being clicked
		/// </summary>
		private void ubtnEditSpecProvTypes_Click(object sender, System.EventArgs e)
		{
			string col = "";
			col = "SpecialtyProviderTypes";
			//	Start with the AvailVals being a copy of the master table
			//		For items already in the SelectedSpecProvTypes table, remove them from
			//		the available list.
			string[] alreadySelected = new string[this.lstSpecProvTypes.Items.Count];
			for (int inx = 0; inx < this.lstSpecProvTypes.Items.Count; inx++)
			{
				DataRow row = ((DataRowView)this.lstSpecProvTypes.Items[inx]).Row;
				alreadySelected[inx] = row["IEN"].ToString();
			}//for inx

			DValAddRemove dlg = new DValAddRemove(col, alreadySelected);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				//	load the global table for this col anyway since we don't hold all the data
				if (m_dsUserPrefs.Tables.IndexOf(col) == -1)
					m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable(col, false).Copy());

				if (m_dsUserPrefs.Tables.IndexOf("SelectedSpecProvTypes") == -1)
				{
					//add the table with the same structure as the original
					DataTable tbl = m_dsUserPrefs.Tables[col].Clone();
					tbl.TableName = "SelectedSpecProvTypes";
					m_dsUserPrefs.Tables.Add(tbl);
				}

				// The selection is replaced as a whole: the old rows are cleared, then the chosen
				// ones are imported. A selected key with no master row is skipped silently.
				m_dsUserPrefs.Tables["SelectedSpecProvTypes"].Rows.Clear();

				//For each selected item, add it to the selected table.
				for (int inx = 0; inx <= dlg.SelectedArray.GetUpperBound(0); inx++)
				{
					DataRow avalRow = m_dsUserPrefs.Tables[col].Rows.Find(dlg.SelectedArray[inx].ToString());
					if (avalRow != null)
					{
						m_dsUserPrefs.Tables["SelectedSpecProvTypes"].ImportRow(avalRow);
					}
				}
				lstSpecProvTypes.DataSource = m_dsUserPrefs.Tables["SelectedSpecProvTypes"].DefaultView;
				lstSpecProvTypes.DisplayMember = "Column1";
				lstSpecProvTypes.ValueMember = "IEN";
				lstSpecProvTypes.Visible = true;
				DefIsDirty(sender, e);
				// The dialog is disposed only on OK; on cancel it is left for the finalizer.
				dlg.Dispose();
			}

		}

		/// <summary>
		/// Respond to the user wants a panel as startup view being checked.  The purpose
		/// of this procedure is to show or hide the conotrols that relate to endabeling
		/// the panel/graph combo box selctionsa as well as the startup dirty flag.
		/// </summary>
		private void radPanelView_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the visibility of the panel picker follows this radio button; its selection is
			// kept when it is hidden, and the startup page is marked dirty either way.
			if (radPanelView.Checked)
			{
				lblPanelName.Visible = true;
				cboPanelList.Visible = true;
			}
			else
			{
				lblPanelName.Visible = false;
				cboPanelList.Visible = false;
			}
			StartupIsDirty(sender, e);
		}

		/// <summary>
		/// Simple validating procedure.
		/// </summary>
		private void utpcStartupView_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// Load lazy load value lists for the timeframe and group/type columns.
		/// </summary>
		private void ugdCommAlerts_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//	load the REL_TF_CODE and REL_TF_DESC from the rel table
			if(e.Layout.Bands[0].Columns.Exists("TMFRAME"))
			{
				// The value list is built only once per layout; if InitializeLayout fires again, a
				// column that already has a list is left alone.
				if (e.Layout.Bands[0].Columns["TMFRAME"].ValueList == null)
				{
					if (m_dsUserPrefs.Tables.IndexOf("RelCommAlertTimeframes") == -1)
					{
						m_dsUserPrefs.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelCommAlertTimeframes", false).Copy());
					}
					Infragistics.Win.ValueList valGroups = e.Layout.ValueLists.Add("TMFRAME");
					valGroups.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayText;
					foreach (DataRow row in m_dsUserPrefs.Tables["RelCommAlertTimeframes"].Rows)
					{
						Infragistics.Win.ValueListItem vlI = valGroups.ValueListItems.Add(iCareUtilities.RowToValStr(row, "REL_TF_CODE"), iCareUtilities.RowToValStr(row, "REL_TF_DESC"));
					}
					e.Layout.Bands[0].Columns["TMFRAME"].ValueList = valGroups;
				}
			}
			//	create a GROUP or TYPE value list
			if(e.Layout.Bands[0].Columns.Exists("DISPLAY_GROUP_TYPE"))
			{
				if (e.Layout.Bands[0].Columns["DISPLAY_GROUP_TYPE"].ValueList == null)
				{
					Infragistics.Win.ValueList groupType = null;
					if(e.Layout.ValueLists.Exists("DISPLAY_GROUP_TYPE"))
					{
						groupType = e.Layout.ValueLists["DISPLAY_GROUP_TYPE"];
					}
					else
					{
						// The group and type lists come from the distinct values in the grid's own
						// rows, so categories with no rows never show up.
						DataTable commAlertParams = (DataTable)((Infragistics.Win.UltraWinGrid.UltraGrid)sender).DataSource;
						Infragistics.Win.ValueList groups = e.Layout.ValueLists.Add("DISPLAY_GROUP");
						Infragistics.Win.ValueList types = e.Layout.ValueLists.Add("TYPE");
						groupType = e.Layout.ValueLists.Add("DISPLAY_GROUP_TYPE");
						foreach (DataRow row in commAlertParams.Rows)
						{
							string g = iCareUtilities.RowToValStr(row, "DISPLAY_GROUP");
							if (groups.ValueListItems.IndexOf(g) == -1)
							{
								groups.ValueListItems.Add(g);
							}
							string t = iCareUtilities.RowToValStr(row, "TYPE");
							if (types.ValueListItems.IndexOf(t) == -1)
							{
								types.ValueListItems.Add(t);
							}
			
			
							// The key joins group and type with "^" so the same type name under
							// two groups gives two items. For example, "ALERTS^LAB" is stored with
							// the display text "LAB".
							string group_Type = g + "^" + t;
							if (groupType.ValueListItems.IndexOf(group_Type) == -1)
							{
								groupType.ValueListItems.Add(group_Type, t);
							}
			
						}
					}//else
					e.Layout.Bands[0].Columns["DISPLAY_GROUP_TYPE"].ValueList = groupType;
				}
	
			}

		}

		/// <summary>
		/// If this is a mandatory item in the grid, disable the ability to uncheck the check
		/// box associated with it.
		/// </summary>
		private void ugdCommAlerts_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow row = e.Row;
			// Mandatory alerts get a read-only ON_OFF cell so they cannot be turned off.
			// Non-mandatory rows are not reset here, so the rule depends on DISPLAY_GROUP when the
			// row is initialized.
			if (iCareUtilities.UGCToStr(row, "DISPLAY_GROUP") == "MANDATORY")
			{
				row.Cells["ON_OFF"].Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			}
		}

		/// <summary>
		/// Respond to a cell changed, by marking the pages dirty flag as dirty and
		/// changing the image on the current cell.
		/// </summary>
		private void ugdCommAlerts_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			CommAlertsIsDirty(sender, e);
			// The edit image marks each changed cell. It is not removed again when the value is
			// changed back.
			e.Cell.Appearance.Image = this.imgDUserAppPrefs.Images["EditInformation.bmp"];
			e.Cell.Appearance.ImageHAlign = Infragistics.Win.HAlign.Right;
		}

		/// <summary>
		/// Derime what action is about to take place and then decide if we need to 
		/// override some of the actions.  Modified from code sample.
		/// </summary>
		private void ugdCommAlerts_BeforePerformAction(object sender, Infragistics.Win.UltraWinGrid.BeforeUltraGridPerformActionEventArgs e)
		{ 
			Infragistics.Win.UltraWinGrid.UltraGrid grid = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
	
			// UWG2066
			// If you click top and bottom arrows outside the grid, we display a combo
			// and the keypress or keydown is not set to false because the keydown 
			// occurred in another control. As a result we will try to handle the
			// keydown event and pass in Enter which will throw an exception in the
			// combo since we passed in UpDnDropdownToggle. Added to the code below
			// support for ComboKeyDown event.
			//
			grid.EventManager.SetEnabled(Infragistics.Win.UltraWinGrid.GridEventIds.ComboKeyDown, false);

			try
			{

				// Every listed navigation is cancelled and replaced: upward and previous moves
				// become PrevCell, downward, next and Tab moves become NextCell, and Ctrl+Home and
				// Alt+Home become the first cell of the group or band. Actions not listed pass
				// through unchanged.
				switch (e.UltraGridAction)
				{
					case Infragistics.Win.UltraWinGrid.UltraGridAction.AboveCell:
					case Infragistics.Win.UltraWinGrid.UltraGridAction.AboveRow:
					case Infragistics.Win.UltraWinGrid.UltraGridAction.PrevCell:
					case Infragistics.Win.UltraWinGrid.UltraGridAction.PrevRow:
						e.Cancel = true;
						grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.PrevCell);
						if (grid.ActiveCell != null)
						{
							// When navigation lands on a check box cell, leaving edit mode right
							// away stops the next key from toggling the box.
							if (grid.ActiveCell.EditorResolved is Infragistics.Win.CheckEditor)
								grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						}
						break;
					case Infragistics.Win.UltraWinGrid.UltraGridAction.NextCellByTab:
					case Infragistics.Win.UltraWinGrid.UltraGridAction.BelowCell:	//up-down arrow
					case Infragistics.Win.UltraWinGrid.UltraGridAction.BelowRow:
					case Infragistics.Win.UltraWinGrid.UltraGridAction.NextCell:
					case Infragistics.Win.UltraWinGrid.UltraGridAction.NextRow:
						//down-up arrow
						e.Cancel = true;
						grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.NextCell);
						if (grid.ActiveCell != null)
						{
							if (grid.ActiveCell.EditorResolved is Infragistics.Win.CheckEditor)
								grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						}
						break;
					case Infragistics.Win.UltraWinGrid.UltraGridAction.FirstRowInGroup:		// ctrl home
						e.Cancel = true;
						grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.FirstCellInGroup);	// ctrl home
						if (grid.ActiveCell != null)
						{
							if (grid.ActiveCell.EditorResolved is Infragistics.Win.CheckEditor)
								grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						}
						break;
					case Infragistics.Win.UltraWinGrid.UltraGridAction.FirstRowInBand:		// alt home
						e.Cancel = true;
						grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.FirstCellInBand);	// alt home
						if (grid.ActiveCell != null)
						{
							if (grid.ActiveCell.EditorResolved is Infragistics.Win.CheckEditor)
								grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						}
						break;
					case Infragistics.Win.UltraWinGrid.UltraGridAction.FirstCellInBand:
					case Infragistics.Win.UltraWinGrid.UltraGridAction.FirstCellInGroup:
						e.Cancel = true;
						// The same action is re-issued with BeforePerformAction disabled, so the
						// nested call does not raise this handler again.
						grid.EventManager.SetEnabled(Infragistics.Win.UltraWinGrid.GridEventIds.BeforePerformAction, false);
						try
						{
							grid.PerformAction(e.UltraGridAction);
						}
						finally
						{
							grid.EventManager.SetEnabled(Infragistics.Win.UltraWinGrid.GridEventIds.BeforePerformAction, true);
						}
						if (grid.ActiveCell != null)
						{
							if (grid.ActiveCell.EditorResolved is Infragistics.Win.CheckEditor)
								grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
						}
						break;
				}
			}
			finally
			{
				grid.EventManager.SetEnabled(Infragistics.Win.UltraWinGrid.GridEventIds.ComboKeyDown, true);
			}
			
		}

		/// <summary>
		/// Make sure the editing check box is turned off and off chech box being edited.
		/// </summary>
		private void ugdCommAlerts_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			//	if a row is selected and the disp_group is not mandatory
			if (ugdCommAlerts.ActiveRow != null)
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow selectedRow = ugdCommAlerts.ActiveRow;
				// The ON_OFF cell is made active and edit mode is left so that selecting a row
				// doesn't leave a check box editing, where one more key would toggle it. Mandatory
				// rows are skipped because their cell is read-only.
				if (selectedRow.Cells.IndexOf("ON_OFF") != -1)
				{
					if (iCareUtilities.UGCToStr(selectedRow, "DISPLAY_GROUP") != "MANDATORY")
					{
						Infragistics.Win.UltraWinGrid.UltraGridCell CB = selectedRow.Cells["ON_OFF"];
						ugdCommAlerts.ActiveCell = CB;
						bool bret = ugdCommAlerts.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
					}
				}
			}
		}

	}
}
