/*
 * Loads a panel document into the panel-definition form and keeps the pending-change state it
 * already had. InitializeForm titles the window and runs each tab's initializer, with
 * InitDefinition2Tab doing most of the work. It then limits which tabs a non-owner can reach and
 * restores the dirty flags captured before the tabs were filled. The definition tab copies lookup
 * tables into m_dsPanelDef once and reuses them. For each multi-select parameter it builds a
 * "selected" table with the same schema, fills it with the stored values that match, and binds it
 * to a list box. DeletePanel and ReplacePanel send caret-delimited requests through the document
 * manager and throw away the table that comes back.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Summary description for DPanelDef.
	/// </summary>
	public partial class DPanelDef : System.Windows.Forms.Form
	{
		#region Properties
		/// <summary>
		/// The panel document the form reads and edits. It must be set before InitializeForm runs,
		/// because every initializer reads from it.
		/// </summary>
		public PnlDocument Panel
		{
			get {return m_Panel;}
			set {m_Panel = value;}
		}

		/// <summary>
		/// Form-level flag for unsaved edits. InitializeForm sets it from the panel's own dirty
		/// flags, and panelIsDefDirty sets it to true.
		/// </summary>
		public bool IsPanelDirty
		{
			get {return m_bIsPanelDirty;}
			set {m_bIsPanelDirty = value;}
		}

		public bool AsyncRepopOnExit
		{
			get {return m_bAsyncRepopOnExit;}
			set {m_bAsyncRepopOnExit = value;}
		}

		public bool AsyncRepopKeepManual
		{
			get {return m_bAsyncRepopKeepManual;}
			set {m_bAsyncRepopKeepManual = value;}
		}

		/// <summary>
		/// When true, InitDefinition2Tab collapses the parameters and filters groups. When false,
		/// it shows the properties tooltip for the existing panel.
		/// </summary>
		public bool NewPanel
		{
			get {return m_bNewPanel;}
			set {m_bNewPanel = value;}
		}
		#endregion
		
		#region FormMethods
		/// <summary>
		/// Tab names are keys into utcPanelDef.Tabs. An empty string selects "Definition2", and
		/// non-owners can be moved to "Layouts". The wait cursor is reset in finally, so it is
		/// cleared even if an initializer throws.
		/// </summary>
		public void InitializeForm(string strTab)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// A null or empty name gives the "{Untitled Panel}" title. A panel is marked
				// "(Shared)" when its owner number differs from the DUZ of the current connection.
				if (Panel.PanelName != string.Empty && Panel.PanelName != null)
				{
					this.Text = "RPMS iCare - " + Panel.PanelName + " - Panel Definition";
					if (iCareDocumentManager.Current.ConnectInfo.DUZ != Panel.Owner.ToString())
						this.Text += " (Shared)";
				}
				else
					this.Text = "RPMS iCare - {Untitled Panel} - Panel Definition";

				// Filling controls in the Init methods below can run change handlers such as
				// panelIsDefDirty, which set these flags. The values are saved here and written
				// back afterwards, so opening the form does not mark the panel as changed.
				bool bDefDirty = Panel.IsDefDirty;
				bool bPatListDirty = Panel.IsPatListDirty;
				bool bLayoutDirty = Panel.IsLayoutDirty;
				bool bShareListDirty = Panel.IsShareListDirty;
				bool bGPRALayoutDirty = Panel.IsGPRALayoutDirty;
				bool bRemindersLayoutDirty = Panel.IsRemindersLayoutDirty;
				bool bMeasuresLayoutDirty = Panel.IsMeasuresLayoutDirty;
				bool bRegisterMainLayoutDirty = Panel.IsRegisterMainLayoutDirty;
				
				InitDefinition2Tab();
				InitLayoutsTab();
				InitPreviewTab();
				InitSharingTab();
				InitAutoRefreshTab();
				
				string strShare;

				// Only the owner keeps full access. Any other user gets an access code from
				// SharedAccess. Anything other than "RW" disables the definition, preview and
				// auto-refresh tabs and forces the Layouts tab.
				if (Panel.Owner.ToString() != iCareDocumentManager.Current.ConnectInfo.DUZ)
				{
					strShare = iCareUtilities.SharedAccess(Panel.Owner.ToString(), Panel.PanelIEN.ToString());
					if (strShare != "RW")
					{
						utpcDefinition2.Enabled = false;
						utpcPreview.Enabled = false;
						utpcAutoRefresh.Enabled = false;
						strTab = "Layouts";
					}

					// The sharing tab is disabled for every non-owner, whatever their access, and
					// a request to open it is redirected to Layouts.
					utpcSharing.Enabled = false;
					if (strTab == "Sharing")
						strTab = "Layouts";
				}

				if (strTab == "")
					strTab = "Definition2";
				utcPanelDef.SelectedTab = utcPanelDef.Tabs[strTab];
				// The name box gets focus only when the definition tab is the one shown.
				if (strTab == "Definition2")
					txtPanelName2.Select();

				Panel.IsDefDirty = bDefDirty;
				Panel.IsPatListDirty = bPatListDirty;
				Panel.IsLayoutDirty = bLayoutDirty;
				Panel.IsShareListDirty = bShareListDirty;
				Panel.IsGPRALayoutDirty = bGPRALayoutDirty;
				Panel.IsRemindersLayoutDirty = bRemindersLayoutDirty;
				Panel.IsMeasuresLayoutDirty = bMeasuresLayoutDirty ;
				Panel.IsRegisterMainLayoutDirty  = bRegisterMainLayoutDirty;
				// The form-level dirty state is rebuilt from the saved flags. Any pending change,
				// including the definition or share list, marks the form dirty.
				IsPanelDirty = false;
                if (bDefDirty || bPatListDirty || bLayoutDirty || bShareListDirty || bGPRALayoutDirty || bRemindersLayoutDirty || 
                    bMeasuresLayoutDirty || bRegisterMainLayoutDirty)
                    IsPanelDirty = true;
				// Cleared last because setting up the definition can set NeedsPopulate through
				// panelIsDefDirty(..., true). Populating is requested only by edits the user makes
				// after this point.
				Panel.NeedsPopulate = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// m_dsPanelDef holds copies of the lookup tables and the selection tables built from
			// them, so the form disposes it along with its components.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				if (m_dsPanelDef != null)
				{
					m_dsPanelDef.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region GeneralMethods
		/// <summary>
		/// Shared event handler that clears the error-provider message on the control that raised
		/// the event. The sender must be a Control, or the cast throws.
		/// </summary>
		private void ClearErrorOnControl(System.Object sender, System.EventArgs e)
		{
			errDPanelDef.SetError((Control)sender, string.Empty);
		}

		/// <summary>
		/// Called from change handlers with an extra flag. Every edit marks the form and the
		/// definition dirty. Only edits that pass true also ask for the patient list to be
		/// repopulated.
		/// </summary>
		private void panelIsDefDirty(System.Object sender, System.EventArgs e, bool bNeedsPopulate)
		{
			IsPanelDirty = true;
			Panel.IsDefDirty = true;
			if (bNeedsPopulate)
				Panel.NeedsPopulate = true;
		}

		/// <summary>
		/// Builds "BQI DELETE PANEL^owner^ien". For example, owner 123 and IEN 45 give "BQI DELETE
		/// PANEL^123^45". The returned table is not read and is disposed in finally.
		/// </summary>
		private void DeletePanel()
		{
			DataTable dtDelete = new DataTable();

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				
				string strParams = "BQI DELETE PANEL^";
				strParams = strParams + Panel.Owner + "^";
				strParams = strParams + Panel.PanelIEN;
				
				dtDelete = iCareDocumentManager.Current.RPMSDataTable(strParams , "DelPanel");
			}
			finally
			{
				if (dtDelete != null)
				{
					dtDelete.Dispose();
				}
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Sends "BQI REPLACE PANEL^owner^origIEN^IEN^newName". The name field is added only when
		/// the text box differs from OrigPanelName. For example, 123, 40, 45 and an unchanged name
		/// give "BQI REPLACE PANEL^123^40^45^", ending with an empty field.
		/// </summary>
		private void ReplacePanel()
		{
			DataTable dtReplace = new DataTable();

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				
				string strParams = "BQI REPLACE PANEL^";
				strParams += Panel.Owner + "^";
				strParams += Panel.OrigPanelIEN + "^";
				strParams += Panel.PanelIEN  + "^";
				string strNewName = txtPanelName2.Text;

				if (strNewName != Panel.OrigPanelName)
				{
					strParams +=  strNewName;
				}
				
				dtReplace = iCareDocumentManager.Current.RPMSDataTable(strParams , "DelPanel");
				// Reset only after the request returns without throwing, so a failed replace
				// leaves the original IEN in place.
				Panel.OrigPanelIEN = 0;
			}
			finally
			{
				if (dtReplace != null)
				{
					dtReplace.Dispose();
				}
				Cursor.Current = Cursors.Default;
			}
		}


		#endregion

		#region Definition2Tab
		/// <summary>
		/// Copies the panel's stored definition into the definition tab's controls. It first sets
		/// defaults, then takes the branch chosen by SourceType. For "P" it takes a second branch
		/// chosen by SourceName, selecting the radio buttons, lists and combo entries that match
		/// the stored parameters.
		/// </summary>
		private void InitDefinition2Tab()
		{
			// Empty values leave the controls as they are rather than blanking them.
			if (Panel.PanelName != string.Empty)
				txtPanelName2.Text = Panel.PanelName;
			if (Panel.PanelDesc != string.Empty)
				txtPanelDesc2.Text = Panel.PanelDesc;
			// "A" selects refresh at login. Any other non-empty flag selects nightly refresh. A
			// null or empty flag turns auto-refresh off.
			if (Panel.AutoPopulateFlag != string.Empty && Panel.AutoPopulateFlag != null)
			{
				chkAutoRefresh.Checked = true;
				if (Panel.AutoPopulateFlag == "A")
					radRefreshAtLogin.Checked = true;
				else
					radRefreshNightly.Checked = true;
			}
			else
				chkAutoRefresh.Checked = false;


			uegbDxTag.Expanded = false;
			uegbPatientFilters.Expanded = false;
			uegbVisitFilters.Expanded = false;
			uegbOtherFilters.Expanded = false;
			// An existing panel gets a "Properties" tooltip built from the generated description,
			// the creator and, when DTCreated is set (not DateTime.MinValue), the creation time.
			if (!NewPanel)
			{
				ttpGeneratedDesc.ToolTipTitle = "Properties";
				string strPanDesc =  Panel.PanelGeneratedDesc;
				strPanDesc += "Created by: " + Panel.OwnerName;

				if (Panel.DTCreated != DateTime.MinValue)
				{
					strPanDesc += "\nCreated: " + Panel.DTCreated.ToString(iCareUtilities.DateTimeDispFormat());
				}

				ttpGeneratedDesc.SetToolTip(lblGeneratedDesc2, strPanDesc);
				lblGeneratedDesc2.Visible = true;
			}
			else
			{
				uegbParameters.Expanded = false;
				uegbFilters.Expanded = false;
			}

			string strAgeHelpToolTip = "Please enter value <= 36 for MOS <= 30 for DYS";
			ttpAgeHelp.SetToolTip(txtAgeFrom2, strAgeHelpToolTip);
			ttpAgeHelp.SetToolTip(txtAgeTo2,strAgeHelpToolTip );

			// An unsaved panel (IEN 0) defaults the scheduled-appointment choice to "by clinic".
			if (Panel.PanelIEN == 0)
				radByClinic2.Checked = true;

			// Adds one bool grid column per tag status, keyed by CODE. Each column caption is
			// Column1 with every space-separated word title-cased. For example, "ACTIVE TAG"
			// becomes "Active Tag".
			DataTable dtCodes = iCareUtilities.RPMSGetGlobalTable("TagStatuses", false);
			foreach (DataRow row in dtCodes.Rows)
			{
				string strCode = iCareUtilities.RowToValStr(row, "CODE");
				string strNewCol = iCareUtilities.RowToValStr(row, "Column1");
				string[] strSplits = strNewCol.Split(' ');
				strNewCol = string.Empty;
				for (int i = 0; i <= strSplits.GetUpperBound(0); i++)
				{
					if (i > 0)
						strNewCol += " ";
					strNewCol += strSplits[i].Substring(0,1) + strSplits[i].Substring(1, strSplits[i].Length - 1).ToLower();
				}

				ugdDxTags.DisplayLayout.Bands[0].Columns.Add(strCode, strNewCol);
				UltraGridColumn newCol = ugdDxTags.DisplayLayout.Bands[0].Columns[strCode];

				newCol.DataType = typeof(bool);
				newCol.SortIndicator = SortIndicator.None;
				newCol.Header.Appearance.TextHAlign = HAlign.Center;
				newCol.Width = 72;
				newCol.CellAppearance.TextHAlign = HAlign.Center;
			}
				//Init first tag filter
			cboNumVisitsQual.SelectedItem = "greater than or equal to";
			txtNumVisits2.Text = "1";
			uegbDxTag.Expanded = false;

			// Two fixed choices whose value is the name of the community table to use:
			// "Communities" (with at least one patient) or "AllCommunities".
			DataTable dtCommTypes = new DataTable("CommunityTypes");
			dtCommTypes.Columns.Add("TABLE");
			dtCommTypes.Columns.Add("DESC");
			dtCommTypes.AcceptChanges();

			DataRow rowType = dtCommTypes.NewRow();
			rowType["DESC"] = "With At Least One Patient";
			rowType["TABLE"] = "Communities";
			dtCommTypes.Rows.Add(rowType);
			rowType = dtCommTypes.NewRow();
			rowType["DESC"] = "All";
			rowType["TABLE"] = "AllCommunities";
			dtCommTypes.Rows.Add(rowType);

			// Binding a data source can raise selection events. The "Initializing" tag marks those
			// events as part of setup and is cleared once binding is done.
			cboCommunityType.Tag = "Initializing";
			cboCommunityType.DisplayMember = "DESC";
			cboCommunityType.ValueMember = "TABLE";
			cboCommunityType.DataSource = dtCommTypes;
			cboCommunityType.Tag = null;

			// "M", "Q" and "Y" each select a source radio button. "P" uses SourceName to pick a
			// predefined search. Any other value leaves only the defaults set above.
			switch (Panel.SourceType)
			{
				case "M":
					radManual2.Checked = true;
					uegbFilters.Expanded = false;
					break;

				case "Q":
					radQMan2.Checked = true;
					string strTemplIEN = Panel.SourceName;
					if (strTemplIEN != "")
					{
						// Calls the drop-down handler directly with null arguments so ucboQMan has
						// rows to search. The row whose QMAN_IEN equals the stored SourceName is
						// selected. Rows with an empty template name are skipped.
						ucboQMan_BeforeDropDown(null, null);
						for (int i = 0; i < ucboQMan.Rows.Count; i++)
						{
							UltraGridRow r = ucboQMan.Rows[i];
							string strTemplName = iCareUtilities.UGCToStr(r, "QMAN_TEMPLATE_NAME");
							if (strTemplName != string.Empty)
							{
								string strQmanIEN = iCareUtilities.UGCToStr(r, "QMAN_IEN");
								if (strQmanIEN == strTemplIEN)
								{
									ucboQMan.Rows[i].Selected = true;
									break;
								}
							}
						}
					}
					// Filter values are loaded only when the panel has filters. Otherwise the
					// filters group is collapsed. Most of the branches below repeat this step.
					if (Panel.Filters.Count > 0)
					{
						chkFilters2.Checked = true;
						InitFilterValues2();
					}
					else
						uegbFilters.Expanded = false;
					break;

				case "Y":

					radMyPatients2.Checked = true;
					//Show filters expander for myPatients search
					if (Panel.Filters.Count > 0)
					{
						chkFilters2.Checked = true;
						InitFilterValues2();
					}
					else
						uegbFilters.Expanded = false;

					break;

				case "P":
					string strSubType = Panel.SourceName;
					switch (strSubType)
					{
						case "SCHEDULED APPTS BY CLINIC":

							radSchedAppts2.Checked = true;
							radByClinic2.Checked = true;
                            // The lookup table is copied into m_dsPanelDef only once. Later calls
                            // reuse the copy, which stays sorted by Column1 for display.
                            if (m_dsPanelDef.Tables.IndexOf("HospitalLocations")== -1)
                            {
                                m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("HospitalLocations", false).Copy());
                                m_dsPanelDef.Tables["HospitalLocations"].DefaultView.Sort = "Column1";

                            }

                            // "SchedApptsParams" is a schema-only Clone, so it keeps the lookup's
                            // columns and primary key for ImportRow. The clinic and stop-code
                            // branches share this name. An existing table is emptied rather than
                            // rebuilt.
                            if (m_dsPanelDef.Tables.IndexOf("SchedApptsParams") == -1)
							{
								DataTable dtHosp = m_dsPanelDef.Tables["HospitalLocations"].Clone();
								dtHosp.TableName = "SchedApptsParams";
								m_dsPanelDef.Tables.Add(dtHosp);
							}
							else
								m_dsPanelDef.Tables["SchedApptsParams"].Clear();
							
							// Each stored HLOC value is looked up by primary key. Empty values and
							// values missing from the lookup are skipped silently, so a deleted
							// location just does not appear.
							foreach (string strHosp in Panel.Parameters["HLOC"].ParamValues)
							{
								if (strHosp != "")
								{
									DataRow row = m_dsPanelDef.Tables["HospitalLocations"].Rows.Find(strHosp);
									if (row != null)
									{
										m_dsPanelDef.Tables["SchedApptsParams"].ImportRow(row);
									}
								}
							}

			
							lstSchedApptsParams2.DisplayMember = "Column1";
							lstSchedApptsParams2.ValueMember = "IEN";
							lstSchedApptsParams2.DataSource = m_dsPanelDef.Tables["SchedApptsParams"].DefaultView;
							lstSchedApptsParams2.ClearSelected();

							// A FROM parameter means the range was saved as dates. Otherwise the
							// named RANGE is matched against the timeframe items by exact text.
							// Only the first value of each parameter is read, and
							// Convert.ToDateTime parses it with the current culture.
							if (Panel.Parameters["FROM"] != null)
							{
								string strDateFrom = Panel.Parameters["FROM"].ParamValues.Values[0].ToString();
								if (strDateFrom != "")
								{
									radApptRangeByDate.Checked = true;
									udtApptDtFrom2.Value = Convert.ToDateTime(strDateFrom);
									radApptRangeByDate.Checked = true;
									string strDateThru = Panel.Parameters["THRU"].ParamValues.Values[0].ToString();
									if (strDateThru != "")
										udtApptDtTo2.Value = Convert.ToDateTime(strDateThru);
								}

							}
							else
							{
								radApptRangeByTmframe.Checked = true;
								string strRange = Panel.Parameters["RANGE"].ParamValues.Values[0].ToString();
								if (strRange != "")
								{
									for (int i = 0; i < cboApptTmframe.Items.Count; i++)
									{
										if (strRange == cboApptTmframe.Items[i].ToString())
										{
											cboApptTmframe.SelectedIndex = i;
											break;
										}
									}
								}
							}

							// The same copy-once and clone pattern is used for appointment types.
							// The selected table is cleared every time, so it holds only this
							// panel's APTYPE values.
							if (m_dsPanelDef.Tables.IndexOf("ApptTypes") == -1)
							{
								m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("ApptTypes", false).Copy());
							}

							if (m_dsPanelDef.Tables.IndexOf("SelectedApptTypes") == -1)
							{
								DataTable dtAtypes = m_dsPanelDef.Tables["ApptTypes"].Clone();
								dtAtypes.DefaultView.Sort = "Column1";
								dtAtypes.TableName = "SelectedApptTypes";
								m_dsPanelDef.Tables.Add(dtAtypes);
							}
							
							m_dsPanelDef.Tables["SelectedApptTypes"].Clear();

							// The looked-up APTYPE entry is passed to Contains. The loop runs only
							// when the collection holds that entry.
							if (Panel.Parameters.Contains(Panel.Parameters["APTYPE"]))
							{
								foreach (string strApptType in Panel.Parameters["APTYPE"].ParamValues)
								{
									if (strApptType != "")
									{
										DataRow row = m_dsPanelDef.Tables["ApptTypes"].Rows.Find(strApptType);
										if (row != null)
										{
											m_dsPanelDef.Tables["SelectedApptTypes"].ImportRow(row);
										}
									}
								}
							}

							lstSchedApptStatuses.DisplayMember = "Column1";
							lstSchedApptStatuses.ValueMember = "IEN";
							lstSchedApptStatuses.DataSource = m_dsPanelDef.Tables["SelectedApptTypes"].DefaultView;
							lstSchedApptStatuses.ClearSelected();

							if (Panel.Filters.Count > 0)
							{
								chkFilters2.Checked = true;
								InitFilterValues2();
							}
							else
								uegbFilters.Expanded = false;

							break;

						// Same steps as the clinic branch, with clinic stops as the lookup and
						// CLIN as the stored values.
						case "SCHEDULED APPTS BY STOP CODE":

							radSchedAppts2.Checked = true;
							radByStopCode2.Checked = true;
                            if (m_dsPanelDef.Tables.IndexOf("ClinicStops") == -1)
                            {
                                m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("ClinicStops", false).Copy());
                                m_dsPanelDef.Tables["ClinicStops"].DefaultView.Sort = "Column1";

                            }
                           
							if (m_dsPanelDef.Tables.IndexOf("SchedApptsParams") == -1)
							{
								DataTable dtClin = m_dsPanelDef.Tables["ClinicStops"].Clone();
								dtClin.TableName = "SchedApptsParams";
								m_dsPanelDef.Tables.Add(dtClin);
							}
							else
								m_dsPanelDef.Tables["SchedApptsParams"].Clear();
							
							foreach (string strClin in Panel.Parameters["CLIN"].ParamValues)
							{
								if (strClin != "")
								{
									DataRow row = m_dsPanelDef.Tables["ClinicStops"].Rows.Find(strClin);
									if (row != null)
									{
										m_dsPanelDef.Tables["SchedApptsParams"].ImportRow(row);
									}
								}
							}

                            lstSchedApptsParams2.ClearSelected();
                            lstSchedApptsParams2.DisplayMember = "Column1";
							lstSchedApptsParams2.ValueMember = "IEN";
							lstSchedApptsParams2.DataSource = m_dsPanelDef.Tables["SchedApptsParams"].DefaultView;

							// Unlike the clinic branch, this one sets the date before checking the
							// by-date radio button. Both branches end with the same control state.
							if (Panel.Parameters["FROM"] != null)
							{
								string strDateFrom = Panel.Parameters["FROM"].ParamValues.Values[0].ToString();
								if (strDateFrom != "")
								{
									udtApptDtFrom2.Value = Convert.ToDateTime(strDateFrom);
									radApptRangeByDate.Checked = true;
									string strDateThru = Panel.Parameters["THRU"].ParamValues.Values[0].ToString();
									if (strDateThru != "")
										udtApptDtTo2.Value = Convert.ToDateTime(strDateThru);
								}

							}
							else
							{
								radApptRangeByTmframe.Checked = true;
								string strRange = Panel.Parameters["RANGE"].ParamValues.Values[0].ToString();
								if (strRange != "")
								{
									for (int i = 0; i < cboApptTmframe.Items.Count; i++)
									{
										if (strRange == cboApptTmframe.Items[i].ToString())
										{
											cboApptTmframe.SelectedIndex = i;
											break;
										}
									}
								}
							}

							if (m_dsPanelDef.Tables.IndexOf("ApptTypes") == -1)
							{
								m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("ApptTypes", false).Copy());
							}

							if (m_dsPanelDef.Tables.IndexOf("SelectedApptTypes") == -1)
							{
								DataTable dtAtypes = m_dsPanelDef.Tables["ApptTypes"].Clone();
								dtAtypes.DefaultView.Sort = "Column1";
								dtAtypes.TableName = "SelectedApptTypes";
								m_dsPanelDef.Tables.Add(dtAtypes);
							}
							
							m_dsPanelDef.Tables["SelectedApptTypes"].Clear();

							if (Panel.Parameters.Contains(Panel.Parameters["APTYPE"]))
							{
								foreach (string strApptType in Panel.Parameters["APTYPE"].ParamValues)
								{
									if (strApptType != "")
									{
										DataRow row = m_dsPanelDef.Tables["ApptTypes"].Rows.Find(strApptType);
										if (row != null)
										{
											m_dsPanelDef.Tables["SelectedApptTypes"].ImportRow(row);
										}
									}
								}
							}

							lstSchedApptStatuses.DisplayMember = "Column1";
							lstSchedApptStatuses.ValueMember = "IEN";
							lstSchedApptStatuses.DataSource = m_dsPanelDef.Tables["SelectedApptTypes"].DefaultView;
							lstSchedApptStatuses.ClearSelected();


							if (Panel.Filters.Count > 0)
							{
								chkFilters2.Checked = true;
								InitFilterValues2();
							}
							else
								uegbFilters.Expanded = false;

							break;

						// Calls the register drop-down handler to fill cboRegister2, then selects
						// the entry whose REG_IEN matches the first REG value. The sub-register
						// and status lists are loaded only when that register's SUB_REG or STATUS
						// column is "Y".
						case "RPMS REGISTER PATIENTS":

							radRegister2.Checked = true;
							string strRegIEN = Panel.Parameters["REG"].ParamValues.Values[0].ToString();
							if (strRegIEN != "")
							{
								cboRegister2_DropDown(null, null);
								for (int i = 0; i < cboRegister2.Items.Count; i++)
								{
									DataRowView rowRegStat = (DataRowView)cboRegister2.Items[i];
									if (rowRegStat["REG_IEN"].ToString() == strRegIEN)
									{

										//Init Subregister DropDown
										cboRegister2.SelectedIndex = i;
										if (rowRegStat["SUB_REG"].ToString() == "Y")
										{				
											// Sub-registers are matched by name (SUBREG_NAME), not
											// by IEN.
											string strSelReg = (Panel.Parameters["SUBREG"].ParamValues.Values[0].ToString());

											for (int j = 0; j < cboSubRegister2.Items.Count; j++)
											{
												DataRowView rowSelReg = (DataRowView)cboSubRegister2.Items[j];
												if (rowSelReg["SUBREG_NAME"].ToString() == strSelReg)
												{
													cboSubRegister2.SelectedIndex = j;
													break;
												}
											}
										}

										//Init selected Register filter Statuses list
										if (rowRegStat["STATUS"].ToString() == "Y")
										{
											// Statuses are fetched from the server the first time
											// only. STATUS_CODE and STATUS_NAME are renamed to IEN
											// and Column1 so the common list binding and Rows.Find
											// work. Find needs the primary key set here.
											if (m_dsPanelDef.Tables.IndexOf("RegisterStatuses") == -1)
											{
												string strParams = "BQI GET REGISTER STATUS^" + strRegIEN;
												DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strParams, "RegisterStatuses");
												dt.Columns["STATUS_CODE"].ColumnName = "IEN";
												dt.Columns["STATUS_NAME"].ColumnName = "Column1";
												DataColumn dcIEN = dt.Columns["IEN"];
												DataColumn[] dca = new DataColumn[1];
												dca[0] = dcIEN;
												dt.PrimaryKey = dca;
												m_dsPanelDef.Tables.Add(dt);
											}

											if (m_dsPanelDef.Tables.IndexOf("RegStatParams") == -1)
											{
												DataTable dtStatus = m_dsPanelDef.Tables["RegisterStatuses"].Clone();
												dtStatus.DefaultView.Sort = "Column1";
												dtStatus.TableName = "RegStatParams";
												m_dsPanelDef.Tables.Add(dtStatus);
											}
										
											m_dsPanelDef.Tables["RegStatParams"].Clear();
											if (Panel.Parameters.Contains(Panel.Parameters["STAT"]))
											{
												foreach (string strStat in Panel.Parameters["STAT"].ParamValues)
												{
													if (strStat != "")
													{
														DataRow row = m_dsPanelDef.Tables["RegisterStatuses"].Rows.Find(strStat);
														if (row != null)
														{
															m_dsPanelDef.Tables["RegStatParams"].ImportRow(row);
														}
													}
												}
											}

											lstRegisterStatus2.DisplayMember = "Column1";
											lstRegisterStatus2.ValueMember = "IEN";
											lstRegisterStatus2.DataSource = m_dsPanelDef.Tables["RegStatParams"].DefaultView;
											lstRegisterStatus2.ClearSelected();

										}
										break;
									}
								}
							}

							if (Panel.Filters.Count > 0)
							{
								chkFilters2.Checked = true;
								InitFilterValues2();
							}
							else
								uegbFilters.Expanded = false;

							break;
						// Ad hoc searches always load filter values, with or without filters,
						// because the filters are the search.
						case "AD HOC SEARCH":

							radAdHoc2.Checked = true;
							InitFilterValues2();
							break;

						case "PATIENTS ASSIGNED TO":
							
							radPatsAssignedTo2.Checked = true;

                            // The cached Users table is copied again here, so the blank entry
                            // added below does not change the cached table. The blank row has IEN
                            // "0" and, because it is empty text, sorts first.
                            if (m_dsPanelDef.Tables.IndexOf("Users") == -1)
                                m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Users", false).Copy());
                            
                            DataTable dtProviders = m_dsPanelDef.Tables["Users"].Copy();

							DataRow dr = dtProviders.NewRow();
							dr["Column1"] = "";
							dr["IEN"] = "0";
							dtProviders.Rows.Add(dr);
							
							dtProviders.DefaultView.Sort = "Column1";

							cboPatsAssignedProv2.DataSource = dtProviders.DefaultView;
							cboPatsAssignedProv2.DisplayMember = "Column1";
							cboPatsAssignedProv2.ValueMember = "IEN";
							cboPatsAssignedProv2.Visible = true;
				
							//Filter by Provider
							for (int i = 0; i < cboPatsAssignedProv2.Items.Count; i++)
							{
								DataRowView rwProv = (DataRowView)cboPatsAssignedProv2.Items[i];
								// Selects the provider whose IEN matches the first PROV value. If
								// none matches, the combo keeps its default selection.
								if (rwProv["IEN"].ToString() == Panel.Parameters["PROV"].ParamValues.Values[0].ToString())
								{
									cboPatsAssignedProv2.SelectedIndex = i;
									break;
								}
					
							}

							//InitTypeDefaults V 7.3 on
							foreach (string strType in Panel.Parameters["TYPE"].ParamValues)
							{
								if (strType != "")
								{
									switch (strType)
									{
										case "DPCP":
											chkDPCP2.Checked = true;
											break;
										case "CMGR":
											chkCaseManager2.Checked = true;
											break;
										case "PRIM":
											chkPrimary2.Checked = true;
											break;
										case "PRSC":
											chkBoth2.Checked = true;
											break;
										case "SPEC":
											chkCaseManager2.Checked = true;
											break;
									}
								}
							}
					
							if (Panel.Parameters.Contains(Panel.Parameters["PVISITS"]))
							{
								// FindString picks the first item that starts with the stored
								// text, ignoring case. It returns -1 when no item does, which
								// leaves nothing selected.
								cboPrimNumOfVisits2.SelectedIndex = cboPrimNumOfVisits2.FindString(Panel.Parameters["PVISITS"].ParamValues.Values[0].ToString());
							}

							if (Panel.Parameters.Contains(Panel.Parameters["PTMFRAME"]))
							{
								for (int i = 0; i < cboPrimTimeframe2.Items.Count; i++)
								{
									DataRowView rowTframe = (DataRowView)cboPrimTimeframe2.Items[i];
									// Timeframes are matched on the REL_TF_CODE column of each
									// bound row, not on the text shown.
									if (rowTframe["REL_TF_CODE"].ToString() == Panel.Parameters["PTMFRAME"].ParamValues.Values[0].ToString())
									{
										cboPrimTimeframe2.SelectedIndex = i;
										break;
									}

								}
							}

							if (Panel.Parameters.Contains(Panel.Parameters["PSVISITS"]))
							{
								cboBothNumOfVisits2.SelectedIndex = cboBothNumOfVisits2.FindString(Panel.Parameters["PSVISITS"].ParamValues.Values[0].ToString());
							}

							if (Panel.Parameters.Contains(Panel.Parameters["PSTMFRAM"]))
							{
								for (int i = 0; i < cboBothTimeframe2.Items.Count; i++)
								{
									DataRowView rowTframe = (DataRowView)cboBothTimeframe2.Items[i];
									if (rowTframe["REL_TF_CODE"].ToString() == Panel.Parameters["PSTMFRAM"].ParamValues.Values[0].ToString())
									{
										cboBothTimeframe2.SelectedIndex = i;
										break;
									}

								}
							}

							// Specialty provider types follow the copy-once, clone and import
							// pattern only when a SPEC parameter exists. Otherwise
							// lstSpecProvTypes is left unbound.
							if (Panel.Parameters.Contains(Panel.Parameters["SPEC"]))
							{
								if (m_dsPanelDef.Tables.IndexOf("SpecialtyProviderTypes") == -1)
								{
									m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("SpecialtyProviderTypes", false).Copy());
									m_dsPanelDef.Tables["SpecialtyProviderTypes"].DefaultView.Sort = "Column1";
								}

								if (m_dsPanelDef.Tables.IndexOf("SpecProvParams") == -1)
								{
									DataTable dtSpec = m_dsPanelDef.Tables["SpecialtyProviderTypes"].Clone();
									dtSpec.TableName = "SpecProvParams";
									m_dsPanelDef.Tables.Add(dtSpec);
								}
							
								m_dsPanelDef.Tables["SpecProvParams"].Clear();

								foreach (string strSpec in Panel.Parameters["SPEC"].ParamValues)
								{
									if (strSpec != "")
									{
										DataRow row = m_dsPanelDef.Tables["SpecialtyProviderTypes"].Rows.Find(strSpec);
										if (row != null)
										{
											m_dsPanelDef.Tables["SpecProvParams"].ImportRow(row);
										}
									}
								}
								lstSpecProvTypes.DisplayMember = "Column1";
								lstSpecProvTypes.ValueMember = "IEN";
								lstSpecProvTypes.DataSource = m_dsPanelDef.Tables["SpecProvParams"].DefaultView;

							}

							if (Panel.Filters.Count > 0)
							{
								chkFilters2.Checked = true;
								InitFilterValues2();
							}
							else
								uegbFilters.Expanded = false;

							break;
						// EHR personal lists use the same pattern, with EHRPLIEN values as the
						// lookup keys.
						case "EHR PERSONAL LIST":
							radEHRPersonalList.Checked = true;
							if (m_dsPanelDef.Tables.IndexOf("EHRPersonalList") == -1)
							{
								m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("EHRPersonalList", false).Copy());
							}

							if (m_dsPanelDef.Tables.IndexOf("SelectedEHRPersonalLists") == -1)
							{
								DataTable dtEhrPLists = m_dsPanelDef.Tables["EHRPersonalList"].Clone();
								dtEhrPLists.DefaultView.Sort = "Column1";
								dtEhrPLists.TableName = "SelectedEHRPersonalLists";
								m_dsPanelDef.Tables.Add(dtEhrPLists);
							}
							
							m_dsPanelDef.Tables["SelectedEHRPersonalLists"].Clear();

							if (Panel.Parameters.Contains(Panel.Parameters["EHRPLIEN"]))
							{
								foreach (string strPList in Panel.Parameters["EHRPLIEN"].ParamValues)
								{
									if (strPList != "")
									{
										DataRow row = m_dsPanelDef.Tables["EHRPersonalList"].Rows.Find(strPList);
										if (row != null)
										{
											m_dsPanelDef.Tables["SelectedEHRPersonalLists"].ImportRow(row);
										}
									}
								}
							}

							lstEHRPersonalLists.DisplayMember = "Column1";
							lstEHRPersonalLists.ValueMember = "IEN";
							lstEHRPersonalLists.DataSource = m_dsPanelDef.Tables["SelectedEHRPersonalLists"].DefaultView;
							
							if (Panel.Filters.Count > 0)
							{
								chkFilters2.Checked = true;
								InitFilterValues2();
							}
							else
								uegbFilters.Expanded = false;

							break;
						// An unrecognized predefined subtype leaves the tab with only the defaults
						// set above.
						default:
							break;
					}
					break;
				default:
					break;
			}
		}
		#endregion
	}
}
