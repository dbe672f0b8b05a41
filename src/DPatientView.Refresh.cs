/*
 * Refreshes the patient view's flag, reminder, register-reminder, national-measure and
 * problem-list grids from data-table server calls. Each refresh method fetches rows, stores a copy
 * in the form's m_dsPatientView dataset under a fixed table name (replacing any earlier one) and
 * binds a grid. It then sets a row filter, the sort columns and the status-bar counts, and saves a
 * "DesignTime" layout. Most grids reload only when unbound or when their Tag is non-null, so
 * setting a grid's Tag to "Refresh" forces the next call to fetch again. The reminder methods
 * share the "RegisterTabList" table and mark each other's grids for reload.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using Infragistics.Win.UltraWinStatusBar;

namespace GalvoZa.iCare
{
	public partial class DPatientView : System.Windows.Forms.Form
	{
		public iCareDocumentManager DocManager
		{
			set {m_DocManager= value;}
			get {return m_DocManager;}
		}

		public PtDocument Patient
		{
			set {m_PtDocument = value;}
			get {return m_PtDocument;}
		}

		/// <summary>
		/// Exposes the flags status bar so code outside the form can update it.
		/// </summary>
		public UltraStatusBar FlagStatusBar
		{
			get { return ustsFlags;}
		}

		public void RefreshView()
		{
		}

		public void RefreshOptionsRequiringAccessKey()
		{
		}

		/// <summary>
		/// Always reloads, even if the flags grid has never been bound.
		/// </summary>
		public void RefreshFlags()
		{
			RefreshFlags(true);
		}

		/// <summary>
		/// When bRefreshWhenUnopened is false and the flags grid was never bound, nothing is
		/// fetched; otherwise the flags are always re-fetched, whatever the grid's Tag holds.
		/// </summary>
		public void RefreshFlags(bool bRefreshWhenUnopened)
		{
			try
			{
				if (!bRefreshWhenUnopened ) 
					if (ugdAlerts.DataSource == null) return;  // Nothing opened yet, so skip this

				Cursor.Current = Cursors.WaitCursor ;

				// On the first load the view combo is bound once from the global options table and
				// reset to its first entry; later refreshes keep the user's current choice.
				if (ugdAlerts.DataSource == null) 
				{
					if (cboFlagView.DataSource == null)
					{
						DataTable tblFlagViewOptions=iCareUtilities.RPMSGetGlobalTable("FlagViewOptions",false);
						cboFlagView.DisplayMember="FLAG_VIEW_DESC";
						cboFlagView.ValueMember="FLAG_VIEW_CODE";
						cboFlagView.DataSource=tblFlagViewOptions.DefaultView;
					}
					cboFlagView.SelectedIndex=0;
				}
				lblFlagHeader.Text = "";
				string RPCGetFlags="BQI GET FLAGS^A^^^" + this.Patient.DFN.ToString ();
				DataTable tblFlags=iCareDocumentManager.Current.RPMSDataTable(RPCGetFlags,"Alerts");
				// The previous "Alerts" table is removed before the new copy is added, because a
				// dataset rejects a second table with the same name.
				if (m_dsPatientView.Tables.IndexOf("Alerts") != -1) m_dsPatientView.Tables.Remove("Alerts");
				m_dsPatientView.Tables.Add(tblFlags.Copy());
				ugdAlerts.DataSource =m_dsPatientView.Tables ["Alerts"].DefaultView;
				iCareUtilities.UpdateStatusBarRowCounts(ugdAlerts, ustsFlags);
				iCareUtilities.SetUGDisplayFormats(ugdAlerts);
				// The filter is set on the new table's default view; "S" and "H" keep only rows
				// with that status, and "A" or any other value shows every row.
				switch (cboFlagView.SelectedValue.ToString())
				{
					case "S":
						m_dsPatientView.Tables["Alerts"].DefaultView.RowFilter="FLAG_STATUS='S'";
						break;
					case "H":
						m_dsPatientView.Tables["Alerts"].DefaultView.RowFilter="FLAG_STATUS='H'";
						break;
					case "A":
						m_dsPatientView.Tables["Alerts"].DefaultView.RowFilter="";
						break;
				}
				
				// Value lists make the grid show "Show"/"Hide" and "Active"/"Hidden" in place of
				// the stored one-letter codes.
				Infragistics.Win.ValueList vlFlagAction=new Infragistics.Win.ValueList();
				vlFlagAction.ValueListItems.Add("S","Show");
				vlFlagAction.ValueListItems.Add("H","Hide");
				ugdAlerts.Layouts.Grid.Rows.Band.Columns["FLAG_ACTION"].ValueList=vlFlagAction;
				Infragistics.Win.ValueList vlFlagStatus=new Infragistics.Win.ValueList();
				vlFlagStatus.ValueListItems.Add("S","Active");
				vlFlagStatus.ValueListItems.Add("H","Hidden");
				ugdAlerts.Layouts.Grid.Rows.Band.Columns["FLAG_STATUS"].ValueList=vlFlagStatus;				

				// Sorting is by patient name ascending, then flag date descending (the second
				// argument means descending), then description ascending.
				ugdAlerts.Rows.Band.ResetSortedColumns();
				ugdAlerts.Rows.Band.SortedColumns.Add("PATIENT_NAME",false);
				ugdAlerts.Rows.Band.SortedColumns.Add("FLAG_DATE",true);
				ugdAlerts.Rows.Band.SortedColumns.Add("FLAG_DESC",false);

				// The "DesignTime" layout is captured only once, so it holds the layout as it
				// stood after the first load.
				if (!ugdAlerts.Layouts.Exists("DesignTime"))
				{
					ugdAlerts.Layouts.Add("DesignTime");
					ugdAlerts.Layouts["DesignTime"].Load(ugdAlerts.DisplayLayout,Infragistics.Win.UltraWinGrid.PropertyCategories.All);
				}

				// The first row is activated, selected and made the selection pivot, so a
				// shift-click range starts from it.
				ugdAlerts.Selected.Rows.Clear();
				if (ugdAlerts.Rows.Count > 0)
				{
					ugdAlerts.Rows[0].Activate();
					ugdAlerts.Rows[0].Selected = true;
					Infragistics.Win.ISelectionManager ism = ugdAlerts;
					ism.SetPivotItem(ugdAlerts.Rows[0],false);
				}

				lblFlagHeader.Text = "";
				// A DateTime.MinValue from GetFlagLastRunDT means no run date is known and is
				// shown as "{Not Available}".
				tftFlags.Text = "Flag data current as of: " + 
					(( iCareUtilities.GetFlagLastRunDT()== DateTime.MinValue) ? "{Not Available}\n" : iCareUtilities.GetFlagLastRunDT().ToString(iCareUtilities.DateTimeDispFormat()) + "\n") +
					"Flag Setup=" + iCareUtilities.FlagSettings(); ;
				// Flag action buttons are enabled or disabled on both toolbars to match the grid's
				// current rows and selection.
				iCareUtilities.EnableFlagActions(ugdAlerts,utbmFlags);
				iCareUtilities.EnableFlagActions(ugdAlerts,utbmPatientMain);
				(utbmFlags.Toolbars["utbAlertsTools"].Tools["Total Flags"] as Infragistics.Win.UltraWinToolbars.LabelTool).SharedProps.Caption="";
			}
			finally
			{
			}
		}

		private void RefreshReminders()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// For a deceased patient no reminders are fetched; only the status-bar counts are
				// updated from whatever the grid already holds.
				if (blnDeceased)
				{
					MessageBox.Show(this,"This patient is deceased.  Reminders data not available.");
					iCareUtilities.UpdateStatusBarRowCounts(ugdReminders,ustsReminders);
				}
				else
				{
					// The clinical-group list is filled only once: "HEALTH SUMMARY" is checked by
					// default, then each register from RegisterTabList is added unchecked. The Tag
					// holds "Initializing" only while the items are being added.
					if (clstClinicalGroup.Items.Count==0)
					{
						clstClinicalGroup.Tag="Initializing";
						if (!m_dsPatientView.Tables.Contains("RegisterTabList"))
						{
							DataTable tblRegisterTabList=iCareUtilities.RPMSGetGlobalTable("RegisterTabList",false).Copy();
							m_dsPatientView.Tables.Add(tblRegisterTabList);
						}

						clstClinicalGroup.Items.Add("HEALTH SUMMARY",true);
						foreach(DataRow dr in m_dsPatientView.Tables["RegisterTabList"].Copy().Rows)
							clstClinicalGroup.Items.Add(dr["REGISTER"].ToString(),false);
						clstClinicalGroup.Tag=null;
					}
					// Reminders reload when the grid is unbound or when its Tag has been set, for
					// example to "Refresh" by RefreshRegReminders.
					if (ugdReminders.DataSource == null || ugdReminders.Tag != null) 
					{
						string dfn;
						if (ugdReminders.DataSource == null)
						{
							dfn=this.Patient.DFN.ToString();
							string RPCRefreshPatientReminders="BQI REFRESH PATIENT REMINDERS^" + dfn;
							DataTable tblRefreshed=this.DocManager.RPMSDataTable(RPCRefreshPatientReminders,"tmp_Result");
							DataRow drRefreshed=tblRefreshed.Rows[0];
							int ptRefreshed=(int)drRefreshed["RESULT"];
							// A RESULT of 1 from the refresh call marks any grid that is already
							// bound, so its next refresh fetches the reminders again.
							if (ptRefreshed==1) // Patient marked for refresh
							{
								// Rows MAY already be loaded
								if (ugdReminders.DataSource != null) ugdReminders.Tag="Refresh";
								if (ugdRegReminders.DataSource != null) ugdRegReminders.Tag="Refresh";
							}
						}

						dfn=this.m_PtDocument.DFN.ToString();
						string RPCGetPatientReminders="BQI PATIENT NATIONAL REMINDERS^" + dfn;
						DataTable tblReminders=this.DocManager.RPMSDataTable(RPCGetPatientReminders,"tmp_PtRems");
						if (m_dsPatientView.Tables.IndexOf("tmp_PtRems") != -1) m_dsPatientView.Tables.Remove("tmp_PtRems");
						m_dsPatientView.Tables.Add(tblReminders.Copy());
						if (tblReminders.Rows.Count==0)
							MessageBox.Show(this,"No Reminders Returned");
						// The grid is bound to the view of the fetched table itself, not to the
						// copy kept in the dataset, so the row filter below applies to the bound
						// rows.
						ugdReminders.DataSource=tblReminders.DefaultView;
						string strFilter=string.Empty;
						if (clstClinicalGroup.CheckedItems.Count > 0) 
						{
							string ptCat=string.Empty;
							string ptClinGrp=string.Empty;

							// Builds one clause per checked group, joined with OR; for example,
							// checking "HEALTH SUMMARY" and a register whose category is C and
							// clinical group is G gives "(CATEGORY = 'HEALTH SUMMARY') OR
							// (CATEGORY ='C' AND CLIN_GROUP='G')".
							for(int i=0;i<clstClinicalGroup.CheckedItems.Count;i++)
							{
								if (i>0)
								{
									strFilter+=" OR ";
								}
								if (clstClinicalGroup.CheckedItems[i].ToString()=="HEALTH SUMMARY")
								{
									strFilter+="(CATEGORY = 'HEALTH SUMMARY')";
								}
								else
								{
									// Get category and clingroup info from RegisterTabList table
									DataTable tblTabList=m_dsPatientView.Tables["RegisterTabList"].Copy();
									foreach(DataRow drTabList in tblTabList.Rows)
									{
										// For the matching register row, the category and clinical
										// group are read for the filter, and the user is warned if
										// the patient is outside that register's denominator; the
										// reminders are filtered in either way.
										if (clstClinicalGroup.CheckedItems[i].ToString()==iCareUtilities.RowToValStr(drTabList,"REGISTER")) 
										{
											ptCat=iCareUtilities.RowToValStr(drTabList,"REMINDER_CATEGORY");
											ptClinGrp=iCareUtilities.RowToValStr(drTabList,"REMINDER_CLIN_GROUP");

											if (!IsPatientInDenominator(iCareUtilities.RowToValStr(drTabList,"REGISTER"))) 
											{
												MessageBox.Show( ptClinGrp 
													+ " Reminders will not display for this patient because he/she does not have a diagnostic tag or register status for " 
													+ iCareUtilities.RowToValStr(drTabList,"REGISTER") 
													+ "." );
											}
											break;
										}
									}
									strFilter+="(CATEGORY ='" + ptCat + "' AND CLIN_GROUP='" + ptClinGrp  + "')";
								}
							}

						}
						else
							strFilter="CATEGORY = '^'";  // No clinical groups selected. Filter out everything.
						tblReminders.DefaultView.RowFilter=strFilter;

						ugdReminders.Tag=null;
						string ptReminderDataDt="{Not Available}";
						// The "current as of" date is read from the first row's LAST_UPDATED, so
						// an empty result keeps "{Not Available}".
						if (tblReminders !=null && tblReminders.Rows.Count >0)
						{
							ptReminderDataDt=(iCareUtilities.RowToValDT(tblReminders.Rows[0],"LAST_UPDATED")).ToString(iCareUtilities.DateTimeDispFormat());
						}
						ulblRemindersHeader.Text = "";
						tftReminders.Text = "Patient Reminders data current as of: " + ptReminderDataDt;
						iCareUtilities.UpdateStatusBarRowCounts(ugdReminders,ustsReminders);
						iCareUtilities.SetUGDisplayFormats(ugdReminders);
						// Reminders are sorted ascending by due value, category, clinical group
						// and description.
						ugdReminders.DisplayLayout.Bands[0].ResetSortedColumns();
						ugdReminders.DisplayLayout.Bands[0].SortedColumns.Add("REM_DUE",false);
						ugdReminders.DisplayLayout.Bands[0].SortedColumns.Add("CATEGORY",false);
						ugdReminders.DisplayLayout.Bands[0].SortedColumns.Add("CLIN_GROUP",false);
						ugdReminders.DisplayLayout.Bands[0].SortedColumns.Add("REM_DESC",false);

						if (!ugdReminders.Layouts.Exists("DesignTime"))
						{
							ugdReminders.Layouts.Add("DesignTime");
							ugdReminders.Layouts["DesignTime"].Load(ugdReminders.DisplayLayout,Infragistics.Win.UltraWinGrid.PropertyCategories.All);
						}

					}
				}
			}
			finally
			{
			}

		}

		private void RefreshRegReminders()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Reloads only when the grid is unbound or when its Tag was set, for example to
				// "Refresh" by RefreshReminders.
				if (ugdRegReminders.DataSource == null || ugdRegReminders.Tag != null)
				{
					string dfn;

					if (ugdRegReminders.DataSource == null)
					{
						dfn=this.Patient.DFN.ToString();
						string RPCRefreshPatientReminders="BQI REFRESH PATIENT REMINDERS^" + dfn;
						DataTable tblRefreshed=this.DocManager.RPMSDataTable(RPCRefreshPatientReminders,"tmp_Result");
						DataRow drRefreshed=tblRefreshed.Rows[0];
						int ptRefreshed=(int)drRefreshed["RESULT"];
						// A RESULT of 1 flags whichever reminder grids are already bound for a
						// reload on their next refresh.
						if (ptRefreshed==1) // Patient marked for refresh
						{
							// Rows MAY already be loaded
							if (ugdRegReminders.DataSource != null) ugdRegReminders.Tag="Refresh";
							if (ugdReminders.DataSource != null) ugdReminders.Tag="Refresh";
						}
					}


					// The register chosen in cboRegisters selects the reminder category and
					// clinical group used in the filter.
					DataRowView drvSelected=(DataRowView)cboRegisters.SelectedItem;
					string strSelectedReg=drvSelected["REGISTER"].ToString();
					string ptCat=string.Empty;
					string ptClinGrp=string.Empty;
					string strFilter=string.Empty;

					dfn=this.m_PtDocument.DFN.ToString();
					string RPCGetPatientReminders="BQI PATIENT NATIONAL REMINDERS^" + dfn;
					DataTable tblReminders=this.DocManager.RPMSDataTable(RPCGetPatientReminders,"tmp_PtRems");
					if (m_dsPatientView.Tables.IndexOf("tmp_PtRems") != -1) m_dsPatientView.Tables.Remove("tmp_PtRems");
					m_dsPatientView.Tables.Add(tblReminders.Copy());

					if (tblReminders.Rows.Count==0)
						MessageBox.Show(this,"No Reminders Returned");

					DataTable tblTabList;
					// RegisterTabList is fetched and stored only if no earlier refresh has already
					// added it to the dataset.
					if (m_dsPatientView.Tables.IndexOf("RegisterTabList") == -1) 
					{
						tblTabList=iCareUtilities.RPMSGetGlobalTable("RegisterTabList",false).Copy();
						m_dsPatientView.Tables.Add(tblTabList);
					}
					DataTable tblTabListCopy=m_dsPatientView.Tables["RegisterTabList"].Copy();
					// Only the first row whose REGISTER equals the selection is used; if none
					// matches, both values stay empty and the filter reads "CATEGORY = '' AND
					// CLIN_GROUP = ''".
					foreach(DataRow drTabList in tblTabListCopy.Rows)
					{
						if (strSelectedReg==iCareUtilities.RowToValStr(drTabList,"REGISTER")) 
						{
							ptCat=iCareUtilities.RowToValStr(drTabList,"REMINDER_CATEGORY");
							ptClinGrp=iCareUtilities.RowToValStr(drTabList,"REMINDER_CLIN_GROUP");


							if (!IsPatientInDenominator(iCareUtilities.RowToValStr(drTabList,"REGISTER"))) 
							{
								MessageBox.Show( ptClinGrp 
									+ " Reminders will not display for this patient because he/she does not have a diagnostic tag or register status for " 
									+ iCareUtilities.RowToValStr(drTabList,"REGISTER") 
									+ "." );
							}
							break;
						}
					}

					strFilter="CATEGORY = '" + ptCat + "' AND CLIN_GROUP = '" + ptClinGrp + "'";
					tblReminders.DefaultView.RowFilter=strFilter;

					ugdRegReminders.DataSource=tblReminders.DefaultView;
					// Clearing the Tag means later calls skip the fetch until the grid is marked
					// again.
					ugdRegReminders.Tag=null; // Overwrite any prior value

					//  Populate status bar
					string ptReminderDataDt="{Not Available}";
					if (tblReminders !=null && tblReminders.Rows.Count >0)
					{
						ptReminderDataDt=(iCareUtilities.RowToValDT(tblReminders.Rows[0],"LAST_UPDATED")).ToString(iCareUtilities.DateTimeDispFormat());
					}
					tftbRegReminders.Text = "Patient Reminders data current as of: " + ptReminderDataDt;
					iCareUtilities.UpdateStatusBarRowCounts(ugdRegReminders,ustsRegReminders);
					iCareUtilities.SetUGDisplayFormats(ugdRegReminders);
					ugdRegReminders.DisplayLayout.Bands[0].ResetSortedColumns();
					// Register reminders are sorted only by DISPLAY_ORDER, ascending.
					ugdRegReminders.DisplayLayout.Bands[0].SortedColumns.Add("DISPLAY_ORDER",false);

					if (!ugdRegReminders.Layouts.Exists("DesignTime"))
					{
						ugdRegReminders.Layouts.Add("DesignTime");
						ugdRegReminders.Layouts["DesignTime"].Load(ugdRegReminders.DisplayLayout,Infragistics.Win.UltraWinGrid.PropertyCategories.All);
					}

				}	
			}
			finally
			{
			}
		}
		private void RefreshGPRA()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// The year of the latest national-measure run is fetched first, because the detail
				// call needs it after the patient DFN, as "BQI GET PATIENT GPRA DETAIL^dfn^year".
				if (ugdPatientGPRA.DataSource == null || ugdPatientGPRA.Tag != null)
				{
					// Get last run year of GPRA
					string RPCGetCurrentGPRAYear="BQI GET LAST GPRA RUN";
					DataTable tblCurrentGPRAYear=this.DocManager.RPMSDataTable(RPCGetCurrentGPRAYear,"tmp_GPRALastRun");
					string ptCurrentGPRAYear=iCareUtilities.RowToValStr(tblCurrentGPRAYear.Rows[0],"CURRENT_GPRA_YEAR");
						
					string RPCGetPatientGPRA; 
					RPCGetPatientGPRA="BQI GET PATIENT GPRA DETAIL^";
					RPCGetPatientGPRA+=this.Patient.DFN.ToString() + "^";
					RPCGetPatientGPRA+=ptCurrentGPRAYear;

					// For a deceased patient the detail call is skipped and only the status-bar
					// counts are updated.
					if (blnDeceased)
					{
						MessageBox.Show(this
							,"This patient is deceased.  Natl Measures data not available.");
						iCareUtilities.UpdateStatusBarRowCounts(ugdPatientGPRA,ustsPatientGPRA);
					}
					else
					{
						// The wait box and the form are refreshed and updated right away, so they
						// are drawn before the blocking server call.
						dmb = new DMsgBox("Opening Patient National Performance Measures Data" 
							+ "\n\n"
							+ "Please wait..."
							);
						dmb.Show();
						dmb.Refresh();
						dmb.Update();
						this.Update();
						this.Refresh();
						DataTable tmpGPRA = null;
						try
						{
							// A server error whose message starts with "Patient's Nat" is shown to
							// the user and the method returns with the grid unchanged; any other
							// error is rethrown. The finally block disposes the wait box in both
							// cases.
							tmpGPRA=this.DocManager.RPMSDataTable(RPCGetPatientGPRA,"tmp_PatGPRA");
						}
						catch (Exception x)
						{
							// Show the server's message for this known condition instead of failing
							if (x.Message.StartsWith("Patient's Nat"))
							{
								MessageBox.Show(x.Message);
								return;
							}
							else throw;
						}
						if (m_dsPatientView.Tables.IndexOf("tmp_PatGPRA") != -1) m_dsPatientView.Tables.Remove("tmp_PatGPRA");
						m_dsPatientView.Tables.Add(tmpGPRA.Copy());
						// This grid binds to the dataset's table itself rather than a view, and no
						// row filter is set.
						ugdPatientGPRA.DataSource =m_dsPatientView.Tables ["tmp_PatGPRA"];
						ugdPatientGPRA.Tag=null;
						iCareUtilities.UpdateStatusBarRowCounts (ugdPatientGPRA ,ustsPatientGPRA );
						iCareUtilities.SetUGDisplayFormats(ugdPatientGPRA);
						ugdPatientGPRA.DisplayLayout.Bands[0].ResetSortedColumns();
						ugdPatientGPRA.DisplayLayout.Bands[0].SortedColumns.Add("CATEGORY",false);
						ugdPatientGPRA.DisplayLayout.Bands[0].SortedColumns.Add("CLIN_GROUP",false);
						ugdPatientGPRA.DisplayLayout.Bands[0].SortedColumns.Add("TEXT",false);
						// As with the other grids, the "DesignTime" layout is saved only the first
						// time.
						if (!ugdPatientGPRA.Layouts.Exists("DesignTime"))
						{
							ugdPatientGPRA.Layouts.Add("DesignTime");
							ugdPatientGPRA.Layouts["DesignTime"].Load(ugdPatientGPRA.DisplayLayout,Infragistics.Win.UltraWinGrid.PropertyCategories.All);
						}

						string ptGPRADataDt="{Not Available}";
						// The date comes from the first row's LAST_UPDATE column; with no rows it
						// stays "{Not Available}".
						if (tmpGPRA !=null && tmpGPRA.Rows.Count >0)
						{
							ptGPRADataDt=(iCareUtilities.RowToValDT(tmpGPRA.Rows[0],"LAST_UPDATE")).ToString(iCareUtilities.DateTimeDispFormat());
						}
						lblGPRAHeader.Text = "";
						tftNatlMeasures.Text = "Patient National Performance Measures data from CRS "
							+ ptCurrentGPRAYear
							+ " current as of: "
							+ ptGPRADataDt;
					}
				}	
			}
			finally
			{
				// The wait box is disposed on every exit, including the early return and rethrown
				// errors.
				if (dmb != null)
				{
					dmb.Dispose();
				}
			}
		}

		private void RefreshProblems()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (ugdProblemList.DataSource == null || ugdProblemList.Tag != null)
				{
					// The timeframe combo is bound once, with "ALL" passed as its initial choice.
					if (this.cboProbListTimeframe.DataSource == null)
					{
						BindPastTimeframes(this.cboProbListTimeframe, this.cboProbListTimeframe_SelectedIndexChanged, "ALL");
					}
					// The empty value is still appended after a "^", so the request always ends
					// with that separator.
					string strShowDeleted="";

					string dfn=this.m_PtDocument.DFN.ToString();
					string RPCGetPatientProblems="BQI PATIENT PROBLEM LIST^" + dfn;
					RPCGetPatientProblems+="^" + strShowDeleted;
					DataTable tblProblemList=this.DocManager.RPMSDataTable(RPCGetPatientProblems,"tmp_PtProbs");
					// Copy new rows into table in dataset rather than replacing the table, so existing bindings to it stay current.
					if (m_dsPatientView.Tables.IndexOf("tmp_PtProbs") != -1)
					{
						// When the table already exists, its rows are cleared and the new ones
						// imported into it, so the grid's existing binding stays on the same
						// table.
						m_dsPatientView.Tables["tmp_PtProbs"].Clear();
						foreach(DataRow dr in tblProblemList.Rows)
						{
							m_dsPatientView.Tables["tmp_PtProbs"].ImportRow(dr); 
						}
					}
					else
					{
						// On the first load the fetched table itself is added and bound, so later
						// refreshes can import into it.
						m_dsPatientView.Tables.Add(tblProblemList);
						ugdProblemList.DataSource =m_dsPatientView.Tables ["tmp_PtProbs"];
					}
					iCareUtilities.ConvertLookupColumns(ugdProblemList,"BQI GET VFILE DISPLAY^Problem List^O");

					// Every column is hidden first; only the columns named in the configured order
					// are shown again.
					foreach(UltraGridColumn uc in ugdProblemList.Rows.Band.Columns)
					{
						uc.Hidden=true;
					}
					string idColDisplayOrder=iCareUtilities.ProblemColumnOrder("Problem List","V");
					string[] ColList=idColDisplayOrder.Split(',');
					int i=0;
					// Entries are processed left to right; empty entries and names with no
					// matching column are skipped without using up a position. For example,
					// "A,,X,B", where X does not exist, puts A at 0 and B at 1.
					foreach(string strCol in ColList)
					{
						if (strCol.Length>0)
						{
							if (ugdProblemList.Rows.Band.Columns.Exists(strCol))
							{
								UltraGridColumn ucCol=ugdProblemList.Rows.Band.Columns[strCol];
								ucCol.Hidden=false;
								string id=iCareUtilities.ProblemCodetoDisplayName("Problem List",strCol);
								// The column whose display name is "Date" is styled as a link,
								// underlined and with a hand cursor.
								if (id== "Date")
								{
									ucCol.CellAppearance.FontData.Underline=Infragistics.Win.DefaultableBoolean.True;
									ucCol.CellAppearance.Cursor = System.Windows.Forms.Cursors.Hand;
									ucCol.MergedCellAppearance.Cursor = System.Windows.Forms.Cursors.Hand;
								}

								// The header caption is replaced only when a display name was
								// found; otherwise the column keeps its own caption.
								if (id.Length>0)
								{
									ucCol.Header.Caption=id;
								}
								ucCol.Header.VisiblePosition=i++;;
							}
						}
					}

					ugdProblemList.Rows.Band.ResetSortedColumns();
					// Problems are sorted by status, then date, both ascending.
					ugdProblemList.Rows.Band.SortedColumns.Add("APCDSTAT",false); 
					ugdProblemList.Rows.Band.SortedColumns.Add("APCDDTE",false); 
					ugdProblemList.Refresh();
					iCareUtilities.UpdateStatusBarRowCounts(ugdProblemList,ustsProblemList);

					iCareUtilities.SetUGDisplayFormats(ugdProblemList);
					// Each row is auto-sized so that multi-line cells are shown in full.
					foreach(UltraGridRow ugr in this.ugdProblemList.Rows)
					{
						ugr.PerformAutoSize();
					}
					// Unlike the other grids, the "DesignTime" layout is replaced on every reload,
					// so it always matches the column setup just applied.
					if (ugdProblemList.Layouts.Exists("DesignTime")) ugdProblemList.Layouts.Remove(ugdProblemList.Layouts["DesignTime"]);
					ugdProblemList.Layouts.Add("DesignTime");
					ugdProblemList.Layouts["DesignTime"].Load(ugdProblemList.DisplayLayout,Infragistics.Win.UltraWinGrid.PropertyCategories.All);

				}
			}
			finally
			{
			}
		}

	}
}
