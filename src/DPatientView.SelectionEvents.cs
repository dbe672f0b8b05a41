/*
 * Selection-change handlers for a patient view form: the clinical report sub-type, the PCC data
 * type, timeframe and tag filters, the register choice, and the reminders clinical-group list.
 * Most handlers read the chosen DataRowView and build a caret-joined RPC string from its fields
 * and the patient DFN. They fetch a DataTable through the document manager and keep it in
 * m_dsPatientView under a fixed name, replacing any older table of that name. They then show,
 * hide, enable or disable tools on the utbmPCC, utbmPatientMain, utbmRegisters and utbmRegMain
 * toolbars. State shared across calls includes m_dsPatientView, m_strCurrentRegister, the Tag of
 * pnlRegDataFill, bsRegData and the dmb wait box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;


namespace GalvoZa.iCare
{
	public partial class DPatientView : Form
	{
                
		#region Patient Tab

		#region Clinical Reports

		/// <summary>
		/// The base RPC and REPORT_NAME come from the row selected in cboGenRptType, and the report
		/// name picks which column of the sub-type row supplies the type argument. Report names
		/// other than the three in the switch leave strType empty, so the report box is cleared and
		/// no server call is made.
		/// </summary>
		private void cboGenRptSubType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Flushes pending painting before the blocking server call below.
			this.Update();
			
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				cboGenRptSubType.Refresh();

				DataRowView drv = (DataRowView)cboGenRptType.SelectedValue;
				string strReportType = drv["REPORT_NAME"].ToString();
				string strRPC = drv["RPC"].ToString();
				string strDFN = Patient.DFN.ToString();
				string strType = string.Empty;

				// SelectedIndex -1 means no sub-type is chosen, and the report box is simply
				// cleared.
				if (cboGenRptSubType.SelectedIndex != -1)
				{
					drv = (DataRowView)cboGenRptSubType.SelectedValue;

					switch (strReportType)
					{
						case "Health Summary":
							strType = drv["HEALTH_SUMMARY_TYPE"].ToString();
							break;						
						case "Supplement":
							strType = drv["SUPPLEMENT_IEN"].ToString();
							break;
						case "Patient Wellness Handout":
							strType = drv["PATIENT_WELLNESS_TYPE"].ToString();
							break;
					}

					if (strType != string.Empty)
					{
						// TAX_CHECK is an optional column. When it holds text, SUPPLEMENT_NAME is
						// also read from the same row, and a false result from TaxonomyReportCheck
						// shows "{User Cancelled Display}" and returns before any RPC is sent.
						if (drv.DataView.Table.Columns.Contains("TAX_CHECK"))
						{
							string strTaxonomies = drv["TAX_CHECK"].ToString();
							
							if (strTaxonomies.Length > 0)
							{
								string strRptName = drv["SUPPLEMENT_NAME"].ToString();

								if ( !iCareUtilities.TaxonomyReportCheck(strTaxonomies, strRptName) )
								{
									rtbpGenReports.Text = "{User Cancelled Display}";
									return;
								}
							}
						}
						// Example: RPC "X", DFN 123 and type "5" give "X^123^5".
						strRPC += "^" + strDFN + "^" + strType;

						DataTable dtbl = DocManager.RPMSDataTable(strRPC, "tmp_Report");

						// DataSet.Tables.Add throws on a duplicate table name, so any earlier
						// "tmp_Report" is removed first; the dataset keeps a copy rather than dtbl
						// itself.
						if ( m_dsPatientView.Tables.IndexOf("tmp_Report") != -1 ) m_dsPatientView.Tables.Remove("tmp_Report");
						m_dsPatientView.Tables.Add(dtbl.Copy());

						// Only the first row's REPORT_TEXT is shown; text that is empty or only
						// whitespace counts as no data.
						if (dtbl.Rows.Count > 0)
						{
							DataRow dr = dtbl.Rows[0];

							string strValue = dr["REPORT_TEXT"].ToString();
							if( strValue.Trim().Length > 0 )
							{
								rtbpGenReports.Text = dr["REPORT_TEXT"].ToString();
							}
							else
								rtbpGenReports.Text = "{No Data Available}";
						}
						else
							rtbpGenReports.Text = "{No Data Available}";
					}
					else
						rtbpGenReports.Text = string.Empty;
				}
				else
					rtbpGenReports.Text = string.Empty;
			}
			finally
			{
			}
		}

		#endregion

		#region PCC Data

		/// <summary>
		/// A tag filter change refreshes the grid only for Lab or Medication types, and only once
		/// the timeframe combo is bound. Index 0 of cboType is treated the same as no selection.
		/// </summary>
		private void clstTagFilters_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboType.SelectedIndex != -1 && cboType.SelectedIndex != 0)
			{
				string strType;

				DataRowView drv = (DataRowView)cboType.SelectedItem;
				strType = drv["Column1"].ToString();

				if (strType == "Lab" || strType == "Medication")
				{
					if (cboTimeframe.DataSource != null)
					{
						RefreshPCCView();
					}
				}
			}
		}

		/// <summary>
		/// Runs in three steps: build the filter tree when the type row has FILTER "Y", set toolbar
		/// visibility by type, then either refresh the PCC view or disable Add Event and clear the
		/// grid.
		/// </summary>
		private void cboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Update();

			if (cboType.SelectedIndex != -1 && cboType.SelectedIndex != 0)
			{
				string strType;

				DataRowView drv = (DataRowView)cboType.SelectedItem;
				strType = drv["Column1"].ToString();

				if (drv["FILTER"].ToString() == "Y")
				{
					// The PCC filter table is fetched once and kept in the dataset, so later type
					// changes reuse it.
					if (m_dsPatientView.Tables.IndexOf("PCCFilters") == -1)
					{
						m_dsPatientView.Tables.Add(iCareUtilities.RPMSGetGlobalTable("PCCFilters", false).Copy());
					}

					// Filtering and sorting a copy's DefaultView leaves the view of the cached
					// table untouched.
					DataTable dtblFilters = m_dsPatientView.Tables["PCCFilters"].Copy();
					dtblFilters.DefaultView.RowFilter = "[VDEF_IEN] = '" + drv["IEN"].ToString() + "'";
					dtblFilters.DefaultView.Sort = "FILTER_NAME,FILTER_CLINICAL_GROUP";

					if (dtblFilters.DefaultView.Count > 0)
					{
						utbmPCC.BeginUpdate();
						utrPCCFilters.SuspendLayout();
						utrPCCFilters.Nodes.Clear();

						// Height tally: a new filter node with no clinical group adds 19; a new
						// filter node with a group adds 16, plus 19 for each distinct child.
						// Example: filter A with groups G1 and G2, and filter B with none, gives
						// 16+19+19+19 = 73.
						int intHeight = 0;
						DataTable dtblSorted = dtblFilters.DefaultView.ToTable();

						foreach (DataRow dr in dtblSorted.Rows)
						{
							string strFilterName = iCareUtilities.RowToValStr(dr, "FILTER_NAME");
							string strClinicalGroup = iCareUtilities.RowToValStr(dr, "FILTER_CLINICAL_GROUP");

							// Rows without a filter name add no node.
							if (strFilterName.Length == 0)
								continue;

							// Nodes are added and looked up by filter name, so repeated names
							// reuse the first node and only new clinical groups add children.
							if (utrPCCFilters.Nodes.IndexOf(strFilterName) == -1)
							{
								utrPCCFilters.Nodes.Add(strFilterName);

								if (strClinicalGroup.Length == 0)
								{
									intHeight += 19;
									continue;
								}

								intHeight += 16;
							}

							if (utrPCCFilters.Nodes[strFilterName].Nodes.IndexOf(strClinicalGroup) == -1)
							{
								utrPCCFilters.Nodes[strFilterName].Nodes.Add(strClinicalGroup);
								intHeight += 19;

								// A filter node that has children gets option-button style with
								// checkbox space reserved.
								utrPCCFilters.Nodes[strFilterName].Override.NodeStyle = NodeStyle.OptionButton;
								utrPCCFilters.Nodes[strFilterName].Override.ReserveCheckBoxSpace = DefaultableBoolean.True;
							}
						}

						utrPCCFilters.Height = intHeight;
						utrPCCFilters.ExpandAll();
						utrPCCFilters.ResumeLayout(true);

						// These two tools are shown only when filter rows exist for the type. The
						// Measurement and default cases below hide them again, so only Lab and
						// Medication keep them visible.
						utbmPCC.Tools["Related to"].SharedProps.Visible = true;
						utbmPCC.Tools["Tag Related"].SharedProps.Visible = true;

						utbmPCC.EndUpdate();
					}
				}

				// Graph It! is visible only for Measurement, on both toolbars.
				switch (strType)
				{
					case "Lab":
						utbmPCC.BeginUpdate();
						utbmPCC.Tools["Graph It!"].SharedProps.Visible = false;
						utbmPatientMain.Tools["Graph It!"].SharedProps.Visible = false;
						utbmPCC.EndUpdate();
						break;
					case "Medication":
						utbmPCC.BeginUpdate();
						utbmPCC.Tools["Graph It!"].SharedProps.Visible = false;
						utbmPatientMain.Tools["Graph It!"].SharedProps.Visible = false;
						utbmPCC.EndUpdate();
						break;
					case "Measurement":
						utbmPCC.Tools["Graph It!"].SharedProps.Visible = true;
						utbmPCC.Tools["Related to"].SharedProps.Visible = false;
						utbmPCC.Tools["Tag Related"].SharedProps.Visible = false;
						utbmPatientMain.Tools["Graph It!"].SharedProps.Visible = true;
						break;
					default:
						utbmPCC.Tools["Graph It!"].SharedProps.Visible = false;
						utbmPCC.Tools["Related to"].SharedProps.Visible = false;
						utbmPCC.Tools["Tag Related"].SharedProps.Visible = false;
						utbmPatientMain.Tools["Graph It!"].SharedProps.Visible = false;
						break;
				}

				// Add Event is enabled and the view refreshed only once the timeframe combo has a
				// data source; otherwise control falls through to the disabling code below.
				if (cboTimeframe.DataSource != null)
				{
					utbmPCC.Tools["Add Event"].SharedProps.Enabled = true;
					utbmPatientMain.Tools["Add Event"].SharedProps.Enabled = true;

					RefreshPCCView();
					return;
				}
			}

			// Reached when no real type is selected or the timeframe combo is unbound.
			utbmPCC.Tools["Add Event"].SharedProps.Enabled = false;
			utbmPatientMain.Tools["Add Event"].SharedProps.Enabled = false;

			ugdPCC.DataSource = null;
			ugdPCC.Update();
		}

		/// <summary>
		/// Needs both a real type (index above 0) and a timeframe selection; otherwise Add Event is
		/// disabled and the grid emptied.
		/// </summary>
		private void cboTimeframe_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Update();

			if (cboType.SelectedIndex != -1 && cboType.SelectedIndex != 0)
			{
				if (cboTimeframe.SelectedIndex != -1)
				{
					utbmPCC.Tools["Add Event"].SharedProps.Enabled = true;
					utbmPatientMain.Tools["Add Event"].SharedProps.Enabled = true;

					RefreshPCCView();
					return;
				}
			}

			utbmPCC.Tools["Add Event"].SharedProps.Enabled = false;
			utbmPatientMain.Tools["Add Event"].SharedProps.Enabled = false;

			ugdPCC.DataSource = null;
			ugdPCC.Update();
		}

		#endregion

		#region Register Tab

		#region Register Events

		/// <summary>
		/// A null Tag on cboRegisters loads the selected register; a non-null Tag takes the reset
		/// branch instead. Register loads refresh care data on the server, then show either a
		/// data-entry form (PAT_VIEW "F") or report text (PAT_VIEW "R").
		/// </summary>
		private void cboRegisters_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Update();
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (cboRegisters.Tag == null)
				{
					if (cboRegisters.SelectedIndex != -1)
					{
						DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
						string register = drv["REGISTER"].ToString();
						// The HMS Help tools are shown and enabled only for that one register.
						if (register == "HIV Management System")
						{
							utbmPatientMain.Tools["HMS Help"].SharedProps.Visible = true;
							utbmPatientMain.Tools["HMS Help"].SharedProps.Enabled = true;
						}
						else
						{
							utbmPatientMain.Tools["HMS Help"].SharedProps.Visible = false;
							utbmPatientMain.Tools["HMS Help"].SharedProps.Enabled = false;
						}


						// Reselecting the current register stops here, after HMS Help is set, so
						// Activate and RefreshRegisterToolbar are skipped; the finally block still
						// runs.
						if (m_strCurrentRegister == register) return;

						// A non-null panel Tag, such as "Locked", marks a previous register load;
						// pending binding edits are committed and then checked for unsaved data
						// before the panel is reset. The save names the loaded register, so this
						// runs before the new register becomes current.
						if(pnlRegDataFill.Tag != null)
						{
							bsRegData.EndEdit();

							UnSavedDataExists();
						}

						m_strCurrentRegister = register;

						// The wait box stays up during the blocking refresh call and is disposed
						// right after; the finally block also disposes it if the call throws.
						dmb = new DMsgBox("Recalculating Patient Care Mgmt - " + register + " Data\n\nPlease wait...");
						dmb.Show();
						dmb.Refresh();
						dmb.Update();
						this.Update();
            
            // Example argument: "BQI REFRESH PATIENT CARE MGT^123^" followed by the register name,
            // for DFN 123.
            DataTable dtblResult = iCareDocumentManager.Current.RPMSDataTable("BQI REFRESH PATIENT CARE MGT^" + Patient.DFN.ToString() + "^" + register, "RecalcData");
						
            if (dmb != null)
						{
							dmb.Dispose();
						}

						utcRegisters.SelectedTab = utcRegisters.Tabs[0];

						// The Tag is cleared here and set to "Locked" or "Unlocked" only when a
						// patient register entry loads, which the unsaved-data check above relies
						// on at the next switch.
						pnlRegDataFill.Tag = null;
						string strDFN = Patient.DFN.ToString();
						string strRegMainView = drv["PAT_VIEW"].ToString();
						// The Reminders tab is visible only when the register row has REMINDERS
						// "Y".
						utcRegisters.Tabs["Reminders"].Visible = drv["REMINDERS"].ToString() == "Y"? true: false;

						utbmPatientMain.Tools["RegMain"].SharedProps.Visible = true;

						// Any PAT_VIEW other than "F" or "R" changes neither the form nor the
						// report box and goes straight to the main menu refresh.
						if (strRegMainView == "F")
						{
							rtbpRegMain.Visible = false;
							
							utbmPatientMain.Tools["RegRefresh"].SharedProps.Visible = false;
							utbmPatientMain.Tools["RegRefresh"].SharedProps.Enabled = false;

							utbmPatientMain.Tools["Find"].SharedProps.Visible = false;
							utbmPatientMain.Tools["Find"].SharedProps.Enabled = false;

							// The code reads Rows[0] throughout, so the call must return at least
							// one row.
							DataTable dtblRegData = iCareDocumentManager.Current.RPMSDataTable("BQI GET REG DATA BY PATIENT^" + strDFN + "^" + register, "RegisterData");
              
              // The copy is taken before splitting, so dtblPars keeps the full multi-part values
              // passed to RefreshRegisterForm.
              DataTable dtblPars = dtblRegData.Copy();

              // A value holding the 0x1C separator keeps only its first part in the bound table;
              // for example "A", 0x1C, "B" becomes "A".
              foreach (DataColumn dc in dtblRegData.Columns)
							{							
								string strValue = iCareUtilities.RowToValStr(dtblRegData.Rows[0], dc.ColumnName);
								if (strValue.Contains('\x1C'.ToString()))
								{
									string[] arrayVals = strValue.Split('\x1C');
									dtblRegData.Rows[0][dc.ColumnName] = arrayVals[0];
								}
							}

							// The dataset's "Register Params" still serve the form of the register
							// that was shown, so this register's parameters are read here.
							DataTable dtblRegParams = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^" + register + "^R", "RegisterParams");
							// Only parameter rows for this register guide which empty strings in
							// the data row become DBNull.
							dtblRegParams.DefaultView.RowFilter = "VFILE_NAME = '" + register + "'";
							iCareUtilities.ConvertRowStringEmptytoDBNull(dtblRegData.Rows[0], dtblRegParams.DefaultView.ToTable());

              // Replaces any earlier RegisterData table; the table itself, not a copy, goes into
              // the dataset.
              if (m_dsPatientView.Tables.Contains("RegisterData"))
								m_dsPatientView.Tables.Remove("RegisterData");
							m_dsPatientView.Tables.Add(dtblRegData);

							string strPatientRegisterIEN = string.Empty;

							// A non-empty BKMIENS value means the patient has an entry on this
							// register; without the column or a value the Enter tools are offered
							// instead.
							if (dtblRegData.Columns.IndexOf("BKMIENS") > -1)
							{
								strPatientRegisterIEN = iCareUtilities.RowToValStr(dtblRegData.Rows[0], "BKMIENS");								
							}

              bool blnLocked = false;

              if (strPatientRegisterIEN.Length > 0)
							{
                ulblRegMain.Text = string.Empty;

								// The form is locked if the user holds neither key or if the lock
								// call fails; the lock is attempted in both cases.
								if (!iCareUtilities.CurrentUserHasEditorKey() && !iCareUtilities.CurrentUserHasPackageManagerKey())
								{
									blnLocked = true;

									ulblRegMain.Text = "Edit access requires either the iCare Editor (BQIZCMED) or iCare Package Manager (BQIZMGR) security key.";
								}

                if (!iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK PATIENT BY REGISTER", strDFN, register, strPatientRegisterIEN))
								{
									blnLocked = true;
								}
                
								utbmRegisters.Tools["Enter"].SharedProps.Visible = false;
								utbmPatientMain.Tools["RegEnterData"].SharedProps.Visible = false;

								utbmPatientMain.Tools["RegMain"].SharedProps.Enabled = true;

								utbmPatientMain.Tools["RegReports"].SharedProps.Visible = true;
								utbmPatientMain.Tools["RegReports"].SharedProps.Enabled = true;

								utcRegisters.Enabled = true;

								// After the form is built and triggers run, EndEdit and
								// AcceptChanges mark the loaded values as unchanged rows.
								RefreshRegisterForm(dtblRegData, dtblPars);							
								ProcessRegMainTriggers();
								
                bsRegData.EndEdit();

								m_dsPatientView.Tables["RegisterData"].AcceptChanges();

								if (blnLocked)
								{
									pnlRegDataFill.Tag = "Locked";

									EnableRegMainForm(false);

									utbmRegMain.Tools["Save"].SharedProps.Enabled = false;
									utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = false;
								}
								else
								{
									pnlRegDataFill.Tag = "Unlocked";

									EnableRegMainForm(true);
									
									utbmRegMain.Tools["Save"].SharedProps.Enabled = true;
									utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = true;
								}

								RefreshRegisterReportsMenu(register);
							}
							else
							{
								utbmRegisters.Tools["Enter"].SharedProps.Visible = true;
								utbmPatientMain.Tools["RegEnterData"].SharedProps.Visible = true;

								utbmPatientMain.Tools["RegMain"].SharedProps.Enabled = false;
                
								// Without a patient entry, controls for the previous register's
								// parameters are removed through RemoveControl_New, passing the
								// column index along. Any controls left are then removed from the
								// last index down, so indexes stay valid.
								if (m_dsPatientView.Tables.IndexOf("Register Params") > -1)
								{
									DataTable dt = m_dsPatientView.Tables["Register Params"];

									int intCol = 0;
									foreach (DataRow dr in dt.Rows)
									{
										intCol = RemoveControl_New(dr, intCol, pnlRegDataFill);
									}

									intCol = pnlRegDataFill.Controls.Count - 1;
									for (; intCol >= 0; intCol--)
									{
										pnlRegDataFill.Controls.RemoveAt(intCol);
									}

                  // need this to prevent error message box
                  bsRegData.SuspendBinding();

                  // Detaches the binding source so no stale register data stays bound.
                  bsRegData.DataSource = null;
									bsRegData.DataMember = null;
                  
                  bsRegData.ResumeBinding();
                }

								// Tabs stay disabled until the patient has an entry on the
								// register.
								utcRegisters.Enabled = false;
							}

						}
						else if (strRegMainView == "R")
						{
							utbmRegisters.Tools["Enter"].SharedProps.Visible = false;
							utbmPatientMain.Tools["RegEnterData"].SharedProps.Visible = false;

							utbmPatientMain.Tools["RegMain"].SharedProps.Enabled = true;

							utbmPatientMain.Tools["RegRefresh"].SharedProps.Visible = true;
							utbmPatientMain.Tools["RegRefresh"].SharedProps.Enabled = true;

							utbmPatientMain.Tools["RegReports"].SharedProps.Visible = false;
							utbmPatientMain.Tools["RegReports"].SharedProps.Enabled = false;

							utbmPatientMain.Tools["Find"].SharedProps.Visible = true;
							utbmPatientMain.Tools["Find"].SharedProps.Enabled = true;

							utcRegisters.Enabled = true;

							rtbpRegMain.Visible = true;
							
							// REPORT names the RPC, called as "name^DFN".
							string strReport = drv["REPORT"].ToString();

							// A register with no REPORT value clears the report box, and skips the
							// main menu and toolbar refresh below.
							if (strReport.Length == 0) { rtbpRegMain.Text = ""; return; }

							DataTable dtbl = DocManager.RPMSDataTable(strReport + "^" + strDFN  , "tmp_RegReport");

							// Same replace-then-add-copy pattern as the clinical report table.
							if (m_dsPatientView.Tables.IndexOf("tmp_RegReport") > -1) m_dsPatientView.Tables.Remove("tmp_RegReport");
							m_dsPatientView.Tables.Add(dtbl.Copy());

							if (dtbl.Rows.Count > 0)
							{
								DataRow dr = dtbl.Rows[0];

								string strValue = dr["REPORT_TEXT"].ToString();
								if (strValue.Trim().Length > 0)
								{
									rtbpRegMain.Text = dr["REPORT_TEXT"].ToString();
								}
								else
									rtbpRegMain.Text = "{No Data Available}";
							}
							else
								rtbpRegMain.Text = "{No Data Available}";
						}

						// Runs for both views; an "R" register with an empty REPORT returns before
						// reaching it.
						RefreshRegisterMainMenu(register, strRegMainView);
					}
				}
				else
				{
					// Reset branch: hides and disables the register tools, empties the data panel
					// and clears the binding source.
					iCareUtilities.UpdateDebugLogText("cboRegisters.Tag != null");

					utbmRegisters.Tools["Enter"].SharedProps.Visible = false;
					utbmPatientMain.Tools["RegEnterData"].SharedProps.Visible = false;

					ulblRegistersHeader.Text = string.Empty;

					utbmRegisters.Tools["Add Tag"].SharedProps.Visible = false;
					utbmRegisters.Tools["Accept"].SharedProps.Visible = false;

					utbmPatientMain.Tools["RegAddTag"].SharedProps.Visible = false;
					utbmPatientMain.Tools["RegAcceptTag"].SharedProps.Visible = false;

					utbmPatientMain.Tools["RegSave"].SharedProps.Enabled = false;

					utbmPatientMain.Tools["RegReports"].SharedProps.Enabled = false;

					utbmPatientMain.Tools["HMS Help"].SharedProps.Visible = false;
					utbmPatientMain.Tools["HMS Help"].SharedProps.Enabled = false;

					utcRegisters.Enabled = false;

					for (int intIndex = pnlRegDataFill.Controls.Count - 1; intIndex >= 0; intIndex--)
					{
						pnlRegDataFill.Controls.RemoveAt(intIndex);
					}

					bsRegData.Clear();
				}

				// Both branches end here, unless an early return was taken.
				Activate();

				RefreshRegisterToolbar();
			}
			finally
			{
				if (dmb != null)
				{
					dmb.Dispose();
				}
			}
		}

		#endregion

		

		#region Reminders

		/// <summary>
		/// Builds an OR of conditions, one per checked item. Example: checking "HEALTH SUMMARY" and
		/// a register with category C and group G gives "(CATEGORY = 'HEALTH SUMMARY') OR (CATEGORY
		/// ='C' AND CLIN_GROUP='G')".
		/// </summary>
		private void clstClinicalGroup2_SelectedIndexChanged(object sender, EventArgs e)
		{
			clstClinicalGroup2.Update();
			Cursor.Current = Cursors.WaitCursor;
			// The grid's Tag is "RowFilterChange" only while the filter is being rebuilt and is
			// reset to null afterwards.
			ugdRegReminders.Tag = "RowFilterChange";

      DataView dv = (DataView)ugdRegReminders.DataSource;

			int intReminders = dv.Count;

			string strRowFilter = string.Empty;

			if (clstClinicalGroup2.CheckedItems.Count > 0)
			{
        // Declared outside the loop, so a checked name with no match in RegisterTabList keeps the
        // previous item's values, or empty strings for the first item.
        string strCategory = string.Empty;
        string strClinGroup = string.Empty;

        for (int i = 0; i < clstClinicalGroup2.CheckedItems.Count; i++)
        {
          if (i > 0)
          {
            strRowFilter += " OR ";
          }

          if (clstClinicalGroup2.CheckedItems[i].ToString() == "HEALTH SUMMARY")
          {
            strRowFilter += "(CATEGORY = 'HEALTH SUMMARY')";
          }
          else
          {
            DataTable dtblCopy = m_dsPatientView.Tables["RegisterTabList"].Copy();

            foreach (DataRow dr in dtblCopy.Rows)
            {
              if (clstClinicalGroup2.CheckedItems[i].ToString() == iCareUtilities.RowToValStr(dr, "REGISTER"))
              {
                strCategory = iCareUtilities.RowToValStr(dr, "REMINDER_CATEGORY");
                strClinGroup = iCareUtilities.RowToValStr(dr, "REMINDER_CLIN_GROUP");

                // The tag warning applies only to the register at the list's SelectedIndex.
                // GetAssocDxTagInfo must return at least four caret fields, or the array indexing
                // throws.
                if (clstClinicalGroup2.Items[clstClinicalGroup2.SelectedIndex].ToString() == iCareUtilities.RowToValStr(dr, "REGISTER"))
                {
                  string strDxTagInfo = GetAssocDxTagInfo(iCareUtilities.RowToValStr(dr, "REGISTER"));

                  string[] arrayVals = strDxTagInfo.Split('^');
                  string strXLDESC = arrayVals[0];
                  string strVIEN = arrayVals[1];
                  string strMetStat = arrayVals[2];
                  string strMetTaxRank = arrayVals[3];
                  string strChangeToRegister = string.Empty;

                  if (strXLDESC.Length > 0)
                  {
                    if (strMetStat.Length > 0)
                    {
                      // A status other than ACCEPTED or PROPOSED shows a warning; the row filter
                      // for the register is still added.
                      if (strMetStat != "ACCEPTED" && strMetStat != "PROPOSED")
                      {
                        MessageBox.Show("Patient has does not have an associated " + strXLDESC + " tag\nin an active status, so " + iCareUtilities.RowToValStr(dr, "REGISTER") + " reminders will not display");                        
                      }
                    }
                  }
                }


                break;
              }
              else
              {
                continue;
              }
            }

            strRowFilter += "(CATEGORY ='" + strCategory + "' AND CLIN_GROUP='" + strClinGroup + "')";
          }
        }
			}
			else
				strRowFilter = "CATEGORY = '" + "^" + "'";
	
			dv.RowFilter = strRowFilter;

			dv.RowFilter = strRowFilter;

			ugdRegReminders.Tag = null;

			// Status bar counts are refreshed after the new filter is applied.
			iCareUtilities.UpdateStatusBarRowCounts(ugdRegReminders, ustsRegReminders);
		}

		#endregion

		#endregion
        #endregion
    }
}
