/*
 * Event handlers for the panel definition form. They switch the parameters area between data
 * sources, size the parameters and filters group boxes around a splitter, and drive the
 * assigned-provider and appointment-range options. Each source radio shows its own parameters
 * panel. It sets the parameters box height and the splitter distance together, then sizes the
 * filters box to fit the lower splitter pane. Lookup tables such as Users, NumOfVisits,
 * RelPastTimeframes and SelectedSpecProvTypes are added once to the shared dataset m_dsPanelDef
 * and reused by later handlers. Most handlers end by calling panelIsDefDirty so the definition is
 * flagged as changed.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.DataSource;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;

namespace GalvoZa.iCare
{
	public partial class DPanelDef : System.Windows.Forms.Form
	{


		/// <summary>
		/// Runs both when this radio becomes checked and when it loses its check. The layout only
		/// changes on the checked event, but panelIsDefDirty is called in both cases.
		/// </summary>
		private void radEHRPersonalList_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radEHRPersonalList.Checked)
			{
				uegbParameters.Enabled = true;
				uegbParameters.Expanded = true;
				uegbParameters.Text = "EHR Personal List Parameters";
				// Only direct children of uegbpParameters whose exact type is Panel are shown or
				// hidden. Other control types, and classes derived from Panel, keep their current
				// visibility.
				foreach (Control ctl in this.uegbpParameters.Controls)
				{
					if (ctl.GetType() == typeof(System.Windows.Forms.Panel))
					{
						if (ctl.Name == "pnlEHRPersonalList")
						{
							ctl.Visible = true;
							ctl.Dock = DockStyle.Top;
						}
						else
							ctl.Visible = false;
					}
				}

				//***** Resize groupbox to fit parameters panel
				this.uegbParameters.Height = this.pnlEHRPersonalList.Height + 24;
				// The splitter distance equals the box height so the lower pane starts right under
				// the parameters box. For example, a 120-pixel panel gives a 144-pixel box and a
				// splitter distance of 144.
				this.splParameters.SplitterDistance = this.uegbParameters.Height;

				this.chkFilters2.Visible = true;
				// With filters off, the filters box is collapsed and disabled. With filters on, a
				// "None" result from BuildFilterList unchecks chkFilters2. That change raises
				// chkFilters2_CheckedChanged, which collapses and disables the box.
				if (this.chkFilters2.Checked == false)
				{
					this.uegbFilters.Expanded = false;
					this.uegbFilters.Enabled = false;
				}
				else
				{
					if (this.BuildFilterList("All") == "None")
						this.chkFilters2.Checked = false;
				}

				//***** Calc filter groupbox height after filter on/off changes
				int iCtrlHeights = this.uegbPatientFilters.Height + this.uegbVisitFilters.Height + this.uegbOtherFilters.Height + 24 ;
				// The filters box gets the summed height of the three filter boxes plus 24, capped
				// at the lower pane. For example, 100+150+80+24=354 against a 300-pixel pane gives
				// 300. This must come after the splitter move, because Panel2's height depends on
				// SplitterDistance.
				if (this.splParameters.Panel2.Height < iCtrlHeights)
				{
					this.uegbFilters.Height = this.splParameters.Panel2.Height;
				}
				else
				{
					this.uegbFilters.Height = iCtrlHeights;
				}
				this.uegbFilters.Refresh();


				//***** Check EHR Personal List global
				DataTable dtGlobal = iCareUtilities.RPMSGetGlobalTable("EHRPersonalList", false).Copy();
				// Only the row count of the copied global table is read. An empty table just shows
				// a warning and the source stays selected.
				if (dtGlobal.Rows.Count == 0)
					MessageBox.Show("There are no EHR Personal Lists for selection.", "Warning: No Selections Available");
			}

			panelIsDefDirty(sender, e, true);
		}
		/// <summary>
		/// Same steps as radEHRPersonalList_CheckedChanged but for pnlRegister2, and without the
		/// empty-list warning.
		/// </summary>
		private void radRegister2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radRegister2.Checked)
			{
				uegbParameters.Enabled = true;
				uegbParameters.Expanded = true;
				uegbParameters.Text = "RPMS Register Parameters";
				foreach (Control ctl in this.uegbpParameters.Controls)
				{
					if (ctl.GetType() == typeof(System.Windows.Forms.Panel))
					{
						if (ctl.Name == "pnlRegister2")
						{
							ctl.Visible = true;
							ctl.Dock = DockStyle.Top;
						}
						else
							ctl.Visible = false;
					}
				}


				//***** Resize groupbox to fit parameters panel
				this.uegbParameters.Height = this.pnlRegister2.Height + 24;
				this.splParameters.SplitterDistance = this.uegbParameters.Height;

				this.chkFilters2.Visible = true;
				if (this.chkFilters2.Checked == false)
				{
					this.uegbFilters.Expanded = false;
					this.uegbFilters.Enabled = false;
				}
				else
				{
					if (this.BuildFilterList("All") == "None")
						this.chkFilters2.Checked = false;
				}

				//***** Calc filter groupbox height after filter on/off changes
				int iCtrlHeights = this.uegbPatientFilters.Height + this.uegbVisitFilters.Height + this.uegbOtherFilters.Height + 24 ;
				if (this.splParameters.Panel2.Height < iCtrlHeights)
				{
					this.uegbFilters.Height = this.splParameters.Panel2.Height;
				}
				else
				{
					this.uegbFilters.Height = iCtrlHeights;
				}
				this.uegbFilters.Refresh();
			}
			panelIsDefDirty(sender, e, true);
		}
		/// <summary>
		/// The ad hoc source has no parameters. Every parameters panel is hidden, the box is
		/// disabled and collapsed, and the splitter follows the box's current height.
		/// </summary>
		private void radAdHoc2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radAdHoc2.Checked)
			{
				uegbParameters.Enabled = false;
				uegbParameters.Expanded = false;
				uegbParameters.Text = "Parameters - n/a";
				foreach (Control ctl in this.uegbpParameters.Controls)
				{
					if (ctl.GetType() == typeof(System.Windows.Forms.Panel))
						ctl.Visible = false;
				}
				splParameters.SplitterDistance = this.uegbParameters.Height;

				uegbFilters.Enabled = true;
				uegbFilters.Expanded = true;
				uegbFilters.Text = "Filters";
				// chkFilters2 is hidden and forced on, so filters cannot be switched off for this
				// source. If it was unchecked, setting Checked raises chkFilters2_CheckedChanged,
				// which also recomputes the filters height.
				chkFilters2.Visible = false;
				chkFilters2.Checked = true;

				//***** Calc filter groupbox height after filter on/off changes

				int iCtrlHeights = this.uegbPatientFilters.Height + this.uegbVisitFilters.Height + this.uegbOtherFilters.Height + 24 ;
				if (this.splParameters.Panel2.Height < iCtrlHeights)
				{
					this.uegbFilters.Height = this.splParameters.Panel2.Height;
				}
				else
				{
					this.uegbFilters.Height = iCtrlHeights;
				}
				this.uegbFilters.Refresh();
			}
			panelIsDefDirty(sender, e, true);
		}

		/// <summary>
		/// Sets the filter box title, expansion and enabled state together, then resizes it with
		/// the same capped sum used by the source handlers.
		/// </summary>
		private void chkFilters2_CheckedChanged(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			if (this.chkFilters2.Checked)
			{
				uegbFilters.Text = "Filters";
				uegbFilters.Expanded = true;
				this.uegbFilters.Enabled = true;
			}
			else
			{
				uegbFilters.Text = "Filters - n/a";
				uegbFilters.Expanded = false;
				this.uegbFilters.Enabled = false;
			}

			//***** Calc filter groupbox height after filter on/off changes
			int iCtrlHeights = this.uegbPatientFilters.Height + this.uegbVisitFilters.Height + this.uegbOtherFilters.Height + 24 ;
			if (this.splParameters.Panel2.Height < iCtrlHeights)
			{
				this.uegbFilters.Height = this.splParameters.Panel2.Height;
			}
			else
			{
				this.uegbFilters.Height = iCtrlHeights;
			}

			this.uegbFilters.Refresh();
			panelIsDefDirty(sender, e, true);
			Cursor.Current = Cursors.Default;
		}

		private void uegbSearchOptions_ExpandedStateChanging(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling every expand or collapse request keeps uegbSearchOptions in whatever
			// state it already has.
			e.Cancel = true;
		}


		private void uegbParameters_ExpandedStateChanged(object sender, System.EventArgs e)
		{
			// When collapsed, the parameters box shrinks to 24 pixels. When expanded, its height
			// follows the panel of the checked source radio, tested in the order below; the first
			// checked one wins. If none of these six radios is checked, as with the ad hoc source,
			// the height falls back to 24.
			if (uegbParameters.Expanded == false)
			{
				//***** Minimize parms groupbox if not shown
				this.uegbParameters.Height = 24;
				this.splParameters.SplitterDistance = this.uegbParameters.Height;
			}
			else
			{
				//***** Resize groupbox to fit parameters panel
				if (radMyPatients2.Checked)
				{
					this.uegbParameters.Height = this.pnlMyPatients.Height + 24;
					this.splParameters.SplitterDistance = this.uegbParameters.Height;
				}
				else if (radPatsAssignedTo2.Checked)
				{
					this.uegbParameters.Height = this.pnlPatsAssignedTo2.Height + 24;
					this.splParameters.SplitterDistance = this.uegbParameters.Height;
				}
				else if (radSchedAppts2.Checked)
				{
					this.uegbParameters.Height = this.pnlSchedAppts2.Height + 24;
					this.splParameters.SplitterDistance = this.uegbParameters.Height;
				}
				else if (radQMan2.Checked)
				{
					this.uegbParameters.Height = this.pnlQMan2.Height + 24;
					this.splParameters.SplitterDistance = this.uegbParameters.Height;
				}
				else if (radRegister2.Checked)
				{
					this.uegbParameters.Height = this.pnlRegister2.Height + 24;
					this.splParameters.SplitterDistance = this.uegbParameters.Height;
				}
				else if (radEHRPersonalList.Checked)
				{
					this.uegbParameters.Height = this.pnlEHRPersonalList.Height + 24;
					this.splParameters.SplitterDistance = this.uegbParameters.Height;
				}
				else
				{
					this.uegbParameters.Height = 24;
					this.splParameters.SplitterDistance = this.uegbParameters.Height;
				}
				//***** end of resize parms groupbox

			}

			//***** Resize filter groupbox bc parms groupbox changed
			int iCtrlHeights = this.uegbPatientFilters.Height + this.uegbVisitFilters.Height + this.uegbOtherFilters.Height + 24 ;
			if (this.splParameters.Panel2.Height < iCtrlHeights)
			{
				this.uegbFilters.Height = this.splParameters.Panel2.Height;
			}
			else
			{
				this.uegbFilters.Height = iCtrlHeights;
			}

			this.uegbFilters.Refresh();

		}

		/// <summary>
		/// Clears this combo's error. If the list was never loaded, it calls the DropDown handler
		/// directly, so tabbing into the combo gets the same data and preselection as opening it.
		/// </summary>
		private void cboPatsAssignedProv2_Enter(object sender, System.EventArgs e)
		{
			ClearErrorOnControl(sender, e);
			if (cboPatsAssignedProv2.DataSource == null)
				cboPatsAssignedProv2_DropDown(sender, e);
		}
		/// <summary>
		/// The Users table is added to the shared dataset only once. The combo is bound only while
		/// DataSource is null, so later drop-downs keep the user's current choice.
		/// </summary>
		private void cboPatsAssignedProv2_DropDown(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				//***** Build Users tbl
				if (m_dsPanelDef.Tables.IndexOf("Users") == -1)
				{
					m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Users", false).Copy());
					m_dsPanelDef.Tables["Users"].DefaultView.Sort = "Column1";
				}

				//***** Populate cbo tbl
				if (cboPatsAssignedProv2.DataSource == null)
				{
					//***** Create new table with add'l row
					DataTable dt = m_dsPanelDef.Tables["Users"].Copy();
					// A copy of Users is bound, with an extra row whose Column1 is empty and IEN
					// is "0". Under the Column1 sort the empty name sorts ahead of non-empty
					// names, which is why index 0 is treated as "no provider" here and in
					// SelectedIndexChanged and Leave.
					DataRow dr = dt.NewRow();
					dr["Column1"] = "";
					dr["IEN"] = "0";
					dt.Rows.Add(dr);
					dt.DefaultView.Sort = "Column1";
					cboPatsAssignedProv2.DataSource = dt.DefaultView;
					cboPatsAssignedProv2.DisplayMember = "Column1";
					cboPatsAssignedProv2.ValueMember = "IEN";


					// Preselection runs only right after binding, and only when nothing past the
					// blank row is selected.
					if (this.cboPatsAssignedProv2.SelectedIndex == -1 || this.cboPatsAssignedProv2.SelectedIndex == 0)
					{
						///***** Call RPC to get Prov on My Hometeam definition
						string strRPC = "BQI GET USER MY PATIENTS DEF";
						DataTable dtDef = iCareDocumentManager.Current.RPMSDataTable(strRPC, "tmp_UserMyPatDef");

						string strParms, strType;
						string[] strParmTag;
						int iFound;
						string strParmVar = "", strParmVal;
						string strParmProvVal="";
						int iProvCnt=0;
						// Each definition row's PARMS string is split into tags. strParmProvVal
						// keeps the first non-empty PROV value, and iProvCnt counts every PROV
						// value that differs from it. For example, PROV 12, 12, 34 gives a count
						// of 2, and 12, 34, 34 gives 3.
						foreach (DataRow dr1 in dtDef.Rows)
						{
							strType = iCareUtilities.RowToValStr(dr1, "SOURCE_NAME");
							strParms = iCareUtilities.RowToValStr(dr1, "PARMS");
							strParmTag = iCareUtilities.ParseRPCstring(strParms);
							foreach (string strTag in strParmTag)
							{
								//***** Remove RPC wrapper tags
								iFound = strTag.IndexOf("=");
								// iFound > 0 skips tags with no '=' and tags that start with '='.
								// The value is everything after the first '=', so a tag like
								// "PROV=" yields an empty value that is ignored.
								if (iFound > 0)
								{
									strParmVar = strTag.Substring(0, iFound);									
									strParmVal = strTag.Substring(iFound + 1, strTag.Length - iFound - 1);

									switch (strParmVar)
									{
										case "PROV":
											if (strParmVal != "")
											{
												if (strParmProvVal != strParmVal)
												{
													iProvCnt++;
													if (strParmProvVal == "")
													{
														strParmProvVal = strParmVal;
													}
												}
											}
											break;
									}

								}
							} 
						}
						// With zero providers, or with differing ones, the logged-in user's DUZ is
						// matched against each item's IEN. If no item matches, the selection is
						// left as it was.
						if (iProvCnt == 0 || iProvCnt > 1)
						{
							//***** Nothing or multiples... select logged in
							for (int i = 0; i < cboPatsAssignedProv2.Items.Count; i++)
							{
								DataRowView drRowView = (DataRowView)this.cboPatsAssignedProv2.Items[i];
								if (iCareDocumentManager.Current.ConnectInfo.DUZ.ToString() == drRowView["IEN"].ToString())
								{
									cboPatsAssignedProv2.SelectedIndex = i;
									break;
								}
							}
						}
						else
						{
							//****** Got 1, select it
							for (int i = 0; i < cboPatsAssignedProv2.Items.Count; i++)
							{
								DataRowView drRowView = (DataRowView)this.cboPatsAssignedProv2.Items[i];
								if (strParmProvVal == drRowView["IEN"].ToString())
								{
									cboPatsAssignedProv2.SelectedIndex = i;
									break;
								}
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

		private void cboPatsAssignedProv2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The provider-type checkboxes are enabled only for a real provider, meaning an index
			// above 0. Toggling chkPrimary2.Enabled and chkBoth2.Enabled is what their
			// EnabledChanged handlers react to when they enable or disable the dependent combos.
			if (this.cboPatsAssignedProv2.SelectedIndex != -1 && this.cboPatsAssignedProv2.SelectedIndex != 0)
			{
				this.lblType2.Enabled = true;
				this.chkDPCP2.Enabled = true;
				this.chkCaseManager2.Enabled = true;
				this.chkPrimary2.Enabled = true;
				this.chkBoth2.Enabled = true;
				this.lblSelectTypeMsg2.Enabled = true;
			}
			else
			{
				this.lblType2.Enabled = false;
				this.chkDPCP2.Enabled = false;
				this.chkCaseManager2.Enabled = false;
				this.chkPrimary2.Enabled = false;
				this.chkBoth2.Enabled = false;
				this.lblSelectTypeMsg2.Enabled = false;
			}

			panelIsDefDirty(sender, e, true);
		}

		private void cboPatsAssignedProv2_Leave(object sender, System.EventArgs e)
		{
			// Flags an error only when no provider is chosen. An existing error is not cleared
			// here; the Enter handler clears it through ClearErrorOnControl.
			if (this.cboPatsAssignedProv2.SelectedIndex == -1 || this.cboPatsAssignedProv2.SelectedIndex == 0)
			{
				this.errDPanelDef.SetError(this.cboPatsAssignedProv2, "Please select a provider.");
				this.lblType2.Enabled = false;
				this.chkDPCP2.Enabled = false;
				this.chkCaseManager2.Enabled = false;
				this.chkPrimary2.Enabled = false;
				this.chkBoth2.Enabled = false;
				this.lblSelectTypeMsg2.Enabled = false;
			}
		}

		private void chkDPCP2_CheckedChanged(object sender, System.EventArgs e)
		{

			//***** Adjust errorprovider as changes
			if (this.chkDPCP2.Checked)
			{
				this.errDPanelDef.SetError(this.lblSelectTypeMsg2, string.Empty);
			}
	
			
			panelIsDefDirty(sender, e, true);

		}

		private void chkCaseManager2_CheckedChanged(object sender, System.EventArgs e)
		{
			//***** Adjust errorprovider as changes
			if (this.chkCaseManager2.Checked)
			{
				this.errDPanelDef.SetError(this.lblSelectTypeMsg2, string.Empty);


				//***** Set spec provider designator selections enabled
				this.ubtnEditSpecProv.Enabled = true;
				this.lstSpecProvTypes.Enabled = true;
				this.lblSpecProvType.Enabled = true;
				this.lblReqSpecProvTypes.Enabled = true;

			}
			else
			{
				//***** Inhibit spec provider designator selections
				this.errDPanelDef.SetError(this.lstSpecProvTypes, string.Empty);
				this.ubtnEditSpecProv.Enabled = false;
				this.lstSpecProvTypes.Enabled = false;
				this.lblSpecProvType.Enabled = false;
				this.lblReqSpecProvTypes.Enabled = false;
			}

			
			panelIsDefDirty(sender, e, true);
		}


		/// <summary>
		/// Passes the IENs currently in lstSpecProvTypes to DValAddRemove as the starting
		/// selection. Unless the dialog returns OK, the method returns before the dataset or list
		/// is touched.
		/// </summary>
		private void ubtnEditSpecProvTypes_Click(object sender, System.EventArgs e)
		{

			//***** Store Current Selections
			string strDirty = "";
			// strDirty serves as both the dialog's list key and the name of the global and dataset
			// table that holds every specialty provider type.
			strDirty = "SpecialtyProviderTypes";
			string[] arrSelect = new string[this.lstSpecProvTypes.Items.Count];
			DataRow dr;
			for (int iRow = 0; iRow < this.lstSpecProvTypes.Items.Count; iRow++)
			{
				DataRow drSelect = ((DataRowView)this.lstSpecProvTypes.Items[iRow]).Row;
				arrSelect[iRow] = drSelect["IEN"].ToString();
			}

			//***** Open add/remove creation dialog
			DValAddRemove frmUserDefDlg = new DValAddRemove(strDirty, arrSelect);
			if (frmUserDefDlg.ShowDialog(this) != DialogResult.OK) return;

			//***** Need to merge user def back into panel def dataset

			if (m_dsPanelDef.Tables.IndexOf(strDirty) == -1)
				m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(strDirty, false).Copy());

			// SelectedSpecProvTypes is cloned from the full table's schema so ImportRow copies
			// matching columns. Rows.Find below needs a primary key on the full table, and
			// DataTable.Copy keeps one that the global table has.
			if (m_dsPanelDef.Tables.IndexOf("SelectedSpecProvTypes") == -1)
			{
				DataTable dt = m_dsPanelDef.Tables[strDirty].Clone();
				dt.TableName = "SelectedSpecProvTypes";
				m_dsPanelDef.Tables.Add(dt);
			}
			
			// The table is cleared and refilled, so it holds exactly the dialog's selection. Any
			// IEN that is missing from the full table is dropped silently.
			m_dsPanelDef.Tables["SelectedSpecProvTypes"].Rows.Clear();

			//***** Have select IENs, need to retrieve from global baseline and import rows to defn tbl.
			for (int i=0; i <= frmUserDefDlg.SelectedArray.GetUpperBound(0); i++)
			{
				dr = m_dsPanelDef.Tables[strDirty].Rows.Find(frmUserDefDlg.SelectedArray[i].ToString());
				if (dr != null)
				{
					m_dsPanelDef.Tables["SelectedSpecProvTypes"].ImportRow(dr);
				}
			}

			//***** Refresh Spec Prov Types list
			this.lstSpecProvTypes.DataSource = m_dsPanelDef.Tables["SelectedSpecProvTypes"].DefaultView;
			this.lstSpecProvTypes.DisplayMember = "Column1";
			this.lstSpecProvTypes.ValueMember = "IEN";
			this.lstSpecProvTypes.Visible = true;

			panelIsDefDirty(sender, e, true);

			frmUserDefDlg.Dispose();


		}

		private void ubtnEditSpecProv_Enter(object sender, System.EventArgs e)
		{
			// Entering the edit button clears the error on lstSpecProvTypes rather than on the
			// button itself.
			ClearErrorOnControl(this.lstSpecProvTypes, e);
		}

		/// <summary>
		/// On check, this builds or reuses the NumOfVisits and RelPastTimeframes tables and picks
		/// defaults for the primary-provider combos. On uncheck, it disables those combos and
		/// clears their errors.
		/// </summary>
		private void chkPrimary2_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				//***** Update CombosRcd in FormDataSet
				string strDirty= "";
				if (this.chkPrimary2.Checked)
				{
					//***** Got a radio selection, clear error provider
					this.errDPanelDef.SetError(this.lblSelectTypeMsg2, string.Empty);

					//***** Get NumOfVisits datasource for cbo box
					if (cboPrimNumOfVisits2.DataSource == null)
					{
						// NumOfVisits is built once and shared with the "both" combo. Whichever
						// checkbox is checked first sets its range from its own Tag's lower and
						// upper values, or 1 to 9 if there is no Tag. For example, lower 1 and
						// upper 5 give the rows 1 through 5.
						if (m_dsPanelDef.Tables.IndexOf("NumOfVisits") == -1)
						{
							int iLow=1;
							int iUpper=9;
							//***** See if imported parm control has user defined lower/upper limits
							if (this.cboPrimNumOfVisits2.Tag != null)
							{
								iLow = System.Convert.ToInt32(((ParamSettings)this.cboPrimNumOfVisits2.Tag).lower);
								iUpper = System.Convert.ToInt32(((ParamSettings)this.cboPrimNumOfVisits2.Tag).upper);
							}

							DataTable dt = new DataTable("NumOfVisits");
							dt.Columns.Add("NUM", System.Type.GetType("System.Int32"));

							for (int i = iLow; i <= iUpper; i++)
							{
								DataRow dr = dt.NewRow();
								dr["NUM"] = i;
								dt.Rows.Add(dr);
							}

							m_dsPanelDef.Tables.Add(dt);
						}

						//***** Load number of visits options 
						cboPrimNumOfVisits2.ValueMember = "NUM";
						// Each combo binds to its own copy of the table, so the primary and both
						// selections move independently.
						cboPrimNumOfVisits2.DataSource = m_dsPanelDef.Tables["NumOfVisits"].Copy().DefaultView;
						cboPrimNumOfVisits2.SelectedIndex = -1;
					}

					//***** No selection, check for param setting default
					if (cboPrimNumOfVisits2.SelectedIndex == -1)
					{
						// The default is "2" unless the Tag supplies dflt. An empty dflt selects
						// nothing. FindString picks the first item whose text starts with the
						// value and returns -1 when none does, which leaves the combo unselected.
						strDirty = "2";
						if (cboPrimNumOfVisits2.Tag != null)
						{
							strDirty = ((ParamSettings)this.cboPrimNumOfVisits2.Tag).dflt;
						}

						if (strDirty != "")
						{
							//***** Need to select the corresponding value
							cboPrimNumOfVisits2.SelectedIndex = cboPrimNumOfVisits2.FindString(strDirty);
						}
					}

					this.cboPrimNumOfVisits2.Enabled = true;
					this.lblReqPrimNum2.Enabled = true;




					//***** Now for the timeframe
					if (cboPrimTimeframe2.DataSource == null)
					{

						// Loaded once and shared, with the first T-1M row and the first ALL row
						// removed. The break after each Remove is needed because removing a row
						// during foreach invalidates the enumerator.
						if (m_dsPanelDef.Tables.IndexOf("RelPastTimeframes") == -1)
						{
							m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
							foreach (DataRow dr in m_dsPanelDef.Tables["RelPastTimeframes"].Rows)
							{
								if (dr["REL_TF_CODE"].ToString() == "T-1M")
								{
									m_dsPanelDef.Tables["RelPastTimeframes"].Rows.Remove(dr);
									break;
								}
							}
							foreach (DataRow dr in m_dsPanelDef.Tables["RelPastTimeframes"].Rows)
							{
								if (dr["REL_TF_CODE"].ToString() == "ALL")
								{
									m_dsPanelDef.Tables["RelPastTimeframes"].Rows.Remove(dr);
									break;
								}
							}

						}


						cboPrimTimeframe2.DisplayMember = "REL_TF_DESC";
						cboPrimTimeframe2.ValueMember = "REL_TF_CODE";
						cboPrimTimeframe2.DataSource = m_dsPanelDef.Tables["RelPastTimeframes"].Copy().DefaultView;
						cboPrimTimeframe2.SelectedIndex = -1;
					}

					//***** No selection, check for param setting default
					if (cboPrimTimeframe2.SelectedIndex == -1)
					{
						// Unlike the visits combo, the timeframe default is matched exactly
						// against REL_TF_CODE. For example, "T-12M" selects only the row with that
						// code.
						strDirty = "T-12M";
						if (cboPrimTimeframe2.Tag != null)
						{
							strDirty = ((ParamSettings)this.cboPrimTimeframe2.Tag).dflt;
						}

						if (strDirty != "")
						{
							//***** Need to select the corresponding value
							for (int i = 0; i < this.cboPrimTimeframe2.Items.Count; i++)
							{
								DataRowView drRowView = (DataRowView)this.cboPrimTimeframe2.Items[i];
								if (strDirty == drRowView["REL_TF_CODE"].ToString())
								{
									cboPrimTimeframe2.SelectedIndex = i;
									break;
								}
							}
						}
					}

					this.cboPrimTimeframe2.Enabled = true;
					this.lblReqPrimTmframe2.Enabled = true;
				
				}
				else
				{
					this.cboPrimNumOfVisits2.Enabled = false;
					this.errDPanelDef.SetError(this.cboPrimNumOfVisits2, string.Empty);
					this.lblReqPrimNum2.Enabled = false;

					this.cboPrimTimeframe2.Enabled = false;
					this.errDPanelDef.SetError(this.cboPrimTimeframe2, string.Empty);
					this.lblReqPrimTmframe2.Enabled = false;
				
				}

				//***** Auto adjust numofvisits prompt enable state
				if ((this.chkPrimary2.Enabled && this.chkPrimary2.Checked)  ||
					(this.chkBoth2.Enabled && this.chkBoth2.Checked))
				{
					this.lblNumOfVisits2.Enabled = true;
				}
				else
				{
					this.lblNumOfVisits2.Enabled = false;
				}

				panelIsDefDirty(sender, e, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		private void chkPrimary2_EnabledChanged(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// This acts only while the Definition2 tab is selected. On other tabs, changes to
				// Enabled leave the combos alone and do not set the dirty flag.
				if (this.utcPanelDef.SelectedTab != null && this.utcPanelDef.SelectedTab.Key == "Definition2")
				{
					// The combos follow Enabled && Checked, and disabling them clears their
					// errors. The required-field labels are not touched here; the CheckedChanged
					// handler manages them.
					if (this.chkPrimary2.Enabled && this.chkPrimary2.Checked)
					{
						this.cboPrimNumOfVisits2.Enabled = true;
						this.cboPrimTimeframe2.Enabled = true;

					}
					else
					{
						this.cboPrimNumOfVisits2.Enabled = false;
						this.errDPanelDef.SetError(this.cboPrimNumOfVisits2, string.Empty);

						this.cboPrimTimeframe2.Enabled = false;
						this.errDPanelDef.SetError(this.cboPrimTimeframe2, string.Empty);

					}

					panelIsDefDirty(sender, e, true);
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		
		}

		/// <summary>
		/// Mirrors chkPrimary2_CheckedChanged for the "both" combos and reuses the same shared
		/// NumOfVisits and RelPastTimeframes tables.
		/// </summary>
		private void chkBoth2_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				//***** Update CombosRcd in FormDataSet
				string strDirty= "";
				if (this.chkBoth2.Checked)
				{
					//***** Got a radio selection, clear error provider
					this.errDPanelDef.SetError(this.lblSelectTypeMsg2, string.Empty);

					//***** Get NumOfVisits datasource for cbo box
					if (cboBothNumOfVisits2.DataSource == null)
					{
						if (m_dsPanelDef.Tables.IndexOf("NumOfVisits") == -1)
						{
							int iLow=1;
							int iUpper=9;
							//***** See if imported parm control has user defined lower/upper limits
							if (this.cboBothNumOfVisits2.Tag != null)
							{
								iLow = System.Convert.ToInt32(((ParamSettings)this.cboBothNumOfVisits2.Tag).lower);
								iUpper = System.Convert.ToInt32(((ParamSettings)this.cboBothNumOfVisits2.Tag).upper);
							}

							DataTable dt = new DataTable("NumOfVisits");
							dt.Columns.Add("NUM", System.Type.GetType("System.Int32"));

							for (int i = iLow; i <= iUpper; i++)
							{
								DataRow dr = dt.NewRow();
								dr["NUM"] = i;
								dt.Rows.Add(dr);
							}

							m_dsPanelDef.Tables.Add(dt);
						}


						//***** Load 
						cboBothNumOfVisits2.ValueMember = "NUM";
						cboBothNumOfVisits2.DataSource = m_dsPanelDef.Tables["NumOfVisits"].Copy().DefaultView;
						cboBothNumOfVisits2.SelectedIndex = -1;
					}

					//***** No selection, check for param setting default
					if (cboBothNumOfVisits2.SelectedIndex == -1)
					{
						strDirty = "2";
						if (cboBothNumOfVisits2.Tag != null)
						{
							strDirty = ((ParamSettings)this.cboBothNumOfVisits2.Tag).dflt;
						}

						if (strDirty != "")
						{
							//***** Need to select the corresponding value
							cboBothNumOfVisits2.SelectedIndex = cboBothNumOfVisits2.FindString(strDirty);
						}
					}

					this.cboBothNumOfVisits2.Enabled = true;
					this.lblReqBothNum2.Enabled = true;

					//***** Now for the timeframe
					if (cboBothTimeframe2.DataSource == null)
					{

						if (m_dsPanelDef.Tables.IndexOf("RelPastTimeframes") == -1)
						{
							m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("RelPastTimeframes", false).Copy());
							foreach (DataRow dr in m_dsPanelDef.Tables["RelPastTimeframes"].Rows)
							{
								if (dr["REL_TF_CODE"].ToString() == "T-1M")
								{
									m_dsPanelDef.Tables["RelPastTimeframes"].Rows.Remove(dr);
									break;
								}
							}
							foreach (DataRow dr in m_dsPanelDef.Tables["RelPastTimeframes"].Rows)
							{
								if (dr["REL_TF_CODE"].ToString() == "ALL")
								{
									m_dsPanelDef.Tables["RelPastTimeframes"].Rows.Remove(dr);
									break;
								}
							}

						}


						cboBothTimeframe2.DisplayMember = "REL_TF_DESC";
						cboBothTimeframe2.ValueMember = "REL_TF_CODE";
						cboBothTimeframe2.DataSource = m_dsPanelDef.Tables["RelPastTimeframes"].Copy().DefaultView;
						cboBothTimeframe2.SelectedIndex = -1;
					}

					//***** No selection, check for param setting default
					if (cboBothTimeframe2.SelectedIndex == -1)
					{
						strDirty = "T-12M";
						if (cboBothTimeframe2.Tag != null)
						{
							strDirty = ((ParamSettings)this.cboBothTimeframe2.Tag).dflt;
						}

						if (strDirty != "")
						{
							//***** Need to select the corresponding value
							for (int i = 0; i < this.cboBothTimeframe2.Items.Count; i++)
							{
								DataRowView drRowView = (DataRowView)this.cboBothTimeframe2.Items[i];
								if (strDirty == drRowView["REL_TF_CODE"].ToString())
								{
									cboBothTimeframe2.SelectedIndex = i;
									break;
								}
							}
						}
					}

					this.cboBothTimeframe2.Enabled = true;
					this.lblReqBothTmframe2.Enabled = true;

				}
				else
				{
					this.cboBothNumOfVisits2.Enabled = false;
					this.errDPanelDef.SetError(this.cboBothNumOfVisits2, string.Empty);
					this.lblReqBothNum2.Enabled = false;
					this.cboBothTimeframe2.Enabled = false;
					this.errDPanelDef.SetError(this.cboBothTimeframe2, string.Empty);
					this.lblReqBothTmframe2.Enabled = false;

				}

				//***** Auto adjust numofvisits prompt enable state
				if ((this.chkPrimary2.Enabled && this.chkPrimary2.Checked)  ||
					(this.chkBoth2.Enabled && this.chkBoth2.Checked))
				{
					this.lblNumOfVisits2.Enabled = true;
				}
				else
				{
					this.lblNumOfVisits2.Enabled = false;
				}

				panelIsDefDirty(sender, e, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Mirrors chkPrimary2_EnabledChanged for the "both" combos, with the same Definition2 tab
		/// guard.
		/// </summary>
		private void chkBoth2_EnabledChanged(object sender, System.EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				
				if (this.utcPanelDef.SelectedTab != null && this.utcPanelDef.SelectedTab.Key == "Definition2")
				{
					if (this.chkBoth2.Enabled && this.chkBoth2.Checked)
					{
						this.cboBothNumOfVisits2.Enabled = true;
						this.cboBothTimeframe2.Enabled = true;
					}
					else
					{
						this.cboBothNumOfVisits2.Enabled = false;
						this.errDPanelDef.SetError(this.cboBothNumOfVisits2, string.Empty);

						this.cboBothTimeframe2.Enabled = false;
						this.errDPanelDef.SetError(this.cboBothTimeframe2, string.Empty);
					}

					panelIsDefDirty(sender, e, true);
				}

			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		private void radApptRangeByDate_CheckedChanged(object sender, System.EventArgs e)
		{
			// By-date mode enables the date pickers and disables the timeframe combo. It also
			// turns on auto refresh at login, and switching back to timeframe mode does not undo
			// that.
			if (radApptRangeByDate.Checked)
			{
				//***** By date selected
				this.udtApptDtFrom2.Enabled = true;
				this.lblApptDtTo2.Enabled = true;
				this.udtApptDtTo2.Enabled = true;
				this.cboApptTmframe.Enabled = false;

				//***** If appt dates changing, need to refresh
				this.chkAutoRefresh.Checked = true;
				this.radRefreshAtLogin.Checked = true;
			}

			panelIsDefDirty(sender, e, true);
		}
		private void radApptRangeByTmframe_CheckedChanged(object sender, System.EventArgs e)
		{
			// Timeframe mode reverses the enabling from by-date mode, but the refresh settings
			// stay as they are.
			if (radApptRangeByTmframe.Checked)
			{
				//***** By timeframe selected
				this.udtApptDtFrom2.Enabled = false;
				this.lblApptDtTo2.Enabled = false;
				this.udtApptDtTo2.Enabled = false;
				this.cboApptTmframe.Enabled = true;
			}

			panelIsDefDirty(sender, e, true);
		}

		private void udtApptDtFrom2_ValueChanged(object sender, System.EventArgs e)
		{
			// A date change only marks the definition dirty; the date is not validated here.
			panelIsDefDirty(sender, e, true);
		}




	}
}
