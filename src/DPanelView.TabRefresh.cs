/*
 * These partial-form methods refresh individual tabs of the panel view by loading server data into
 * tables of the shared dataset m_dsPanelView and showing it in grids. The two aggregate refreshes
 * work synchronously: they fetch a table through DocManager.RPMSDataTable, bind a copy, sort and
 * select the first row, then read a last-run record to build header text. The other five refreshes
 * open a new connection, replace their target table with an empty one, and hand it to the shared
 * background worker bw1 with a completion delegate. Only one such load can start at a time. Every
 * method shows the shared dmb wait box and restores the cursor in its finally block.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Documents.Report.Section;
using Infragistics.Documents.Report.Document;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinProgressBar;
 
using GalvoZa.BMXNet;
using System.Configuration;

namespace GalvoZa.iCare
	{
	/// <summary>
	/// Summary description for DPanelView.
	/// </summary>
	public partial class DPanelView : System.Windows.Forms.Form
		{
		/// <summary>
		/// Runs entirely on the UI thread. With Owner 12 and PanelIEN 3, the request text becomes
		/// "BQI GET GPRA AGGREGATE^12^3".
		/// </summary>
		public void RefreshGPRAAgg()
			{
			try
				{
				Cursor.Current = Cursors.WaitCursor;
				// dmb is a field shared by all refresh methods, and each finally disposes it.
				// Refresh, Update and this.Update force the box and form to paint, because the
				// blocking RPC that follows keeps the UI thread from painting.
				dmb = new DMsgBox("Opening National Performance Measures Aggregate Data\n\nPlease wait...");
				dmb.Show();
				dmb.Refresh();
				dmb.Update();
				this.Update();

				string RPCCallText = "BQI GET GPRA AGGREGATE^" + Panel.Owner + "^" + Panel.PanelIEN;

				DataTable dt = DocManager.RPMSDataTable(RPCCallText, "tmp_GPRAAgg");
				// DataSet.Tables.Add throws a DuplicateNameException when a table with the same
				// name is already present, so the previous load's table is removed first. The copy
				// keeps the name "tmp_GPRAAgg", which the lookup on the next line depends on.
				if (m_dsPanelView.Tables.IndexOf("tmp_GPRAAgg") != -1) { m_dsPanelView.Tables.Remove("tmp_GPRAAgg"); }
				m_dsPanelView.Tables.Add(dt.Copy());
				DataTable dtGPRAAgg = m_dsPanelView.Tables["tmp_GPRAAgg"];

				// Update the data table to add data needed for batch update
				iCareUtilities.UpdateTableValues(dtGPRAAgg);

				// Measures only the data-binding step and writes its duration to the debug log.
				DateTime dbstart = DateTime.Now;
				ugdGPRAAgg.DataSource = (dtGPRAAgg);
				iCareUtilities.UpdateDebugLogText("Setting ugdGPRAAgg.DataSource duration was " + DateTime.Now.Subtract(dbstart));
				// Records that this grid has been filled.
				ugdGPRAAgg.Tag = "Loaded";
				// Update statusbar row counts
				iCareUtilities.UpdateStatusBarRowCounts(ugdGPRAAgg, ustsPanelView);

				iCareUtilities.SetUGDisplayFormats(ugdGPRAAgg);

				// DE1218 Sort the initial display data set
				ugdGPRAAgg.Rows.Band.ResetSortedColumns();
				// Sorting happens after binding because the band and its columns exist only once
				// DataSource is set. ResetSortedColumns clears earlier keys so repeated refreshes
				// don't stack them. Each key is ascending (false means not descending), applied in
				// the order category, clinical group, indicator.
				ugdGPRAAgg.Rows.Band.SortedColumns.Add("CATEGORY", false);
				ugdGPRAAgg.Rows.Band.SortedColumns.Add("CLIN_GROUP", false);
				ugdGPRAAgg.Rows.Band.SortedColumns.Add("INDICATOR", false);

				// IndexOf guards let a result set without one of these columns skip the resize
				// instead of throwing.
				if (ugdGPRAAgg.Rows.Band.Columns.IndexOf("CATEGORY") != -1) { ugdGPRAAgg.Rows.Band.Columns["CATEGORY"].PerformAutoResize(PerformAutoSizeType.AllRows, false); }
				if (ugdGPRAAgg.Rows.Band.Columns.IndexOf("CLIN_GROUP") != -1) { ugdGPRAAgg.Rows.Band.Columns["CLIN_GROUP"].PerformAutoResize(PerformAutoSizeType.AllRows, false); }
				if (ugdGPRAAgg.Rows.Band.Columns.IndexOf("INDICATOR") != -1) { ugdGPRAAgg.Rows.Band.Columns["INDICATOR"].PerformAutoResize(PerformAutoSizeType.AllRows, false); }

				// Baseline selection
				ugdGPRAAgg.Selected.Rows.Clear();

				//activate the first row
				if (ugdGPRAAgg.Rows.Count > 0)
					{
					// Making row 0 active, selected and the pivot item means a later shift-click
					// range selection is anchored at the first row.
					ugdGPRAAgg.Rows[0].Activate();
					ugdGPRAAgg.Rows[0].Selected = true;
					ISelectionManager selMan = ugdGPRAAgg;
					selMan.SetPivotItem(ugdGPRAAgg.Rows[0], false);
					}

				RPCCallText = "BQI GET LAST GPRA RUN";

				DataTable dtUpdatedDateTime = DocManager.RPMSDataTable(RPCCallText, "tmp_GPRAAggRun");
				// These defaults stand when the last-run query returns no row, several rows, or a
				// start time of DateTime.MinValue.
				string updatedVal = "{Not Available}";
				int currGPRAYear = 0;
				string currGPRAYearText = "{Unknown Version}";
				// A MinValue start time is treated the same as a missing run.
				if (dtUpdatedDateTime.Rows.Count == 1 && iCareUtilities.RowToValDT(dtUpdatedDateTime.Rows[0],"LAST_UPDATE_START_DATETIME")
					!= DateTime.MinValue)
					{
					updatedVal = iCareUtilities.RowToValDT(dtUpdatedDateTime.Rows[0], "LAST_UPDATE_START_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
					currGPRAYear = iCareUtilities.RowToValInt(dtUpdatedDateTime.Rows[0], "CURRENT_GPRA_YEAR");
					currGPRAYearText = currGPRAYear.ToString();
					lblGPRAAggHeader.Text = String.Empty;
					tftNatlAgg.Text = "National Performance Measures data from  CRS " + currGPRAYearText + " current as of:  "
						+ updatedVal;
					// With a current GPRA year Y from the server, the captions become "IHS
					// National Y-1 Performance" and "Y Goal". A year of 0 would yield "-1" and
					// "0".
					ugdGPRAAgg.Rows.Band.Columns["NATIONAL_CURRENT"].Header.Caption = 
						"IHS National " + (currGPRAYear - 1) + " Performance";
					ugdGPRAAgg.Rows.Band.Columns["YEAR_CURRENT"].Header.Caption =
						currGPRAYear + " Goal";
					}
				else
					{
					lblGPRAAggHeader.Text = String.Empty;
					tftNatlAgg.Text = "National Performance Measures Aggregate data  from  CRS "
						+ "current as of:  " + "{Not Available}";
					// Without run data, the year comes from the server clock instead, so the
					// captions still follow the Y-1 / Y pattern.
					ugdGPRAAgg.Rows.Band.Columns["NATIONAL_CURRENT"].Header.Caption =
						"IHS National " + (iCareUtilities.GetServerDateTime().Year - 1) + " Performance";
					ugdGPRAAgg.Rows.Band.Columns["YEAR_CURRENT"].Header.Caption =
						iCareUtilities.GetServerDateTime().Year + " Goal";
					}
				// Only the last-run table is disposed; dtGPRAAgg stays bound to the grid.
				dtUpdatedDateTime.Dispose();
				
				iCareUtilities.SetIntColDispFormat(ugdGPRAAgg, "NUMERATOR");
				iCareUtilities.SetIntColDispFormat(ugdGPRAAgg, "DENOMINATOR");

				// The DesignTime layout is captured only on the first refresh, after formatting
				// and sorting. Later refreshes keep that first snapshot.
				if (!ugdGPRAAgg.Layouts.Exists("DesignTime"))
					{
					ugdGPRAAgg.Layouts.Add("DesignTime");
					ugdGPRAAgg.Layouts["DesignTime"].Load(this.ugdGPRAAgg.DisplayLayout,
						 PropertyCategories.All);
					}
				// Also reset in finally, so the cursor is restored even if a step throws.
				Cursor.Current = Cursors.Default;
				}
			finally
				{
				if (dmb != null)
					{
					dmb.Dispose();
					}
				Cursor.Current = Cursors.Default;
				}
			}

		/// <summary>
		/// Follows the same synchronous path as RefreshGPRAAgg, with these differences. It binds
		/// the dataset table directly without UpdateTableValues, sorts by clinical group then
		/// reminder, and sets selection before auto-resizing. It always writes the header text,
		/// falling back to "{Not Available}".
		/// </summary>
		public void RefreshRemindersAgg()
			{
			try
				{
				Cursor.Current = Cursors.WaitCursor;
				dmb = new DMsgBox("Opening Reminders Aggregate Data\n\nPlease wait...");
				dmb.Show();
				dmb.Refresh();
				dmb.Update();
				this.Update();

				string RPCCallText = "BQI GET REMINDERS AGGREGATE^" + Panel.Owner + "^" + Panel.PanelIEN;

				DataTable dt = DocManager.RPMSDataTable(RPCCallText, "tmp_RemindersAgg");
				if (m_dsPanelView.Tables.IndexOf("tmp_RemindersAgg") != -1) { m_dsPanelView.Tables.Remove("tmp_RemindersAgg"); }
				m_dsPanelView.Tables.Add(dt.Copy());

				DateTime dbstart = DateTime.Now;
				// The grid is bound to the dataset's copy, not to the fetched table dt.
				ugdRemindersAgg.DataSource = (m_dsPanelView.Tables["tmp_RemindersAgg"]);
				iCareUtilities.UpdateDebugLogText("Setting ugdRemindersAgg.DataSource duration was " + DateTime.Now.Subtract(dbstart));
				ugdRemindersAgg.Tag = "Loaded";
				// Update statusbar row counts
				iCareUtilities.UpdateStatusBarRowCounts(ugdRemindersAgg, ustsPanelView);

				iCareUtilities.SetUGDisplayFormats(ugdRemindersAgg);
				ugdRemindersAgg.Rows.Band.ResetSortedColumns();
				ugdRemindersAgg.Rows.Band.SortedColumns.Add("CLIN_GROUP", false);
				ugdRemindersAgg.Rows.Band.SortedColumns.Add("REMINDER", false);

				//Baseline selection
				ugdRemindersAgg.Selected.Rows.Clear();

				//activate the first row
				if (ugdRemindersAgg.Rows.Count > 0)
					{
					ugdRemindersAgg.Rows[0].Activate();
					ugdRemindersAgg.Rows[0].Selected = true;
					ISelectionManager selMan = ugdRemindersAgg;
					selMan.SetPivotItem(ugdRemindersAgg.Rows[0], false);
					}

				if (ugdRemindersAgg.Rows.Band.Columns.IndexOf("CATEGORY") != -1) { ugdRemindersAgg.Rows.Band.Columns["CATEGORY"].PerformAutoResize(PerformAutoSizeType.AllRows, false); }
				if (ugdRemindersAgg.Rows.Band.Columns.IndexOf("CLIN_GROUP") != -1) { ugdRemindersAgg.Rows.Band.Columns["CLIN_GROUP"].PerformAutoResize(PerformAutoSizeType.AllRows, false); }
				if (ugdRemindersAgg.Rows.Band.Columns.IndexOf("REMINDER") != -1) { ugdRemindersAgg.Rows.Band.Columns["REMINDER"].PerformAutoResize(PerformAutoSizeType.AllRows, false); }

				RPCCallText = "BQI GET LAST REMINDER RUN";

				DataTable dtUpdatedDateTime = DocManager.RPMSDataTable(RPCCallText, "tmp_RemindersRun");
				string updatedVal = "{Not Available}";

				// Only LAST_RUN_START_DATETIME is read here; no year is taken from the run record.
				if (dtUpdatedDateTime.Rows.Count == 1 && iCareUtilities.RowToValDT(dtUpdatedDateTime.Rows[0], 
					"LAST_RUN_START_DATETIME") != DateTime.MinValue)
					{
					updatedVal = iCareUtilities.RowToValDT(dtUpdatedDateTime.Rows[0], 
						"LAST_RUN_START_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
					}
				ulblRemindersAggHeader.Text = String.Empty;
				tftRemindersAgg.Text = "Reminders Aggregate data current as of:  " + updatedVal;

				iCareUtilities.SetIntColDispFormat(ugdRemindersAgg, "NUMERATOR");
				iCareUtilities.SetIntColDispFormat(ugdRemindersAgg, "DENOMINATOR");

				if (!ugdRemindersAgg.Layouts.Exists("DesignTime"))
					{
					ugdRemindersAgg.Layouts.Add("DesignTime");
					ugdRemindersAgg.Layouts["DesignTime"].Load(this.ugdRemindersAgg.DisplayLayout,
						 PropertyCategories.All);
					}

				Cursor.Current = Cursors.Default;
				}
			finally
				{
				if (dmb != null)
					{
					dmb.Dispose();
					}
				Cursor.Current = Cursors.Default;
				}
			}

		/// <summary>
		/// Starts an asynchronous load. When bw1 is already busy, the call only flashes the wait
		/// box and returns without queuing anything.
		/// </summary>
		public void RefreshGPRA()
			{
			try
				{
				Cursor.Current = Cursors.WaitCursor;
				dmb = new DMsgBox("Opening National Performance Measures Data\n\nPlease wait...");
				dmb.Show();
				dmb.Refresh();
				dmb.Update();
				this.Update();

				if (!bw1.IsBusy)
					{
					// Puts the form into its loading state before the connection attempt, so the
					// else branch below must undo it if no connection is obtained.
					SetControlStatusDuringLoad(true, "GPRA");

					// When the connection attempt returns null, the else branch resets the
					// progress bar, relabels the Cancel status panel "Restart", re-enables every
					// tab and updates the title.
					BMXNetConnectInfo nci = iCareDocumentManager.Current.AttemptNewConnection(false, this);
					if (nci != null)
						{
						ProgressiveLoadBWStartArgs bwsa = new ProgressiveLoadBWStartArgs();
						bwsa.BMXNetConnectInfo = nci;
						bwsa.RPCCallText = "BQI GET GPRA RESULTS BY PANEL^" + Panel.Owner.ToString();
						bwsa.RPCCallText = bwsa.RPCCallText + "^" + Panel.PanelIEN.ToString()
							;
						// The dirty flag is taken from the first GPRA layout of the panel. When
						// none exists, the start args keep their default value.
						foreach (PnlLayout thisLayout in Panel.Layouts)
							{
							if (thisLayout.LayoutType == ViewLayoutType.GPRA)
								{
								bwsa.OrigDirtyFlagValue = thisLayout.IsLayoutDirty;
								break;
								}
							}

						// The worker receives a fresh, empty table that already belongs to
						// m_dsPanelView, so the rows it fills in are reachable by name from the
						// dataset.
						if (m_dsPanelView.Tables.IndexOf("tmp_GPRADetail") != -1) { m_dsPanelView.Tables.Remove("tmp_GPRADetail"); }
						m_dsPanelView.Tables.Add(new DataTable("tmp_GPRADetail"));
						bwsa.TargetDataTable = m_dsPanelView.Tables["tmp_GPRADetail"];
						bwsa.ProcessingCompleteDelegate = new delPanelbwComplete(AsyncGPRAProcessComplete);
						// RunWorkerAsync returns immediately. The finally block therefore closes
						// the wait box as soon as the load has been handed off, not when it
						// finishes.
						bw1.RunWorkerAsync(bwsa);
						}
					else
						{
						uprgPanelView.Value = 0;
						ustsPanelView.Panels["Cancel"].Text = "Restart";
						foreach (Infragistics.Win.UltraWinTabControl.UltraTab dpnlCntlTabItem in utcPanelView.Tabs)
							{
							dpnlCntlTabItem.Enabled = true;
							}
						UpdateWindowTitle();
						}
					}
				}
			finally
				{
				if (dmb != null)
					{
					dmb.Dispose();
					}
				Cursor.Current = Cursors.Default;
				}
			}

		/// <summary>
		/// Same flow as RefreshGPRA, using the reminders request, the Reminders layout's dirty
		/// flag, the tmp_Reminders table and AsyncRemindersProcessComplete.
		/// </summary>
		public void RefreshReminders()
			{
			try
				{
				Cursor.Current = Cursors.WaitCursor;
				dmb = new DMsgBox("Opening Reminders\n\nPlease wait...");
				dmb.Show();
				dmb.Refresh();
				dmb.Update();
				this.Update();
				if (!bw1.IsBusy)
					{
					SetControlStatusDuringLoad(true, "Reminders");
					BMXNetConnectInfo nci = iCareDocumentManager.Current.AttemptNewConnection(false, this);
					if (nci != null)
						{
						ProgressiveLoadBWStartArgs bwsa = new ProgressiveLoadBWStartArgs();
						bwsa.BMXNetConnectInfo = nci;
						bwsa.RPCCallText = "BQI GET REMINDERS BY PANEL^" + Panel.Owner.ToString();
						bwsa.RPCCallText = bwsa.RPCCallText + "^" + Panel.PanelIEN.ToString()
							;
						foreach (PnlLayout thisLayout in Panel.Layouts)
							{
							if (thisLayout.LayoutType == ViewLayoutType.Reminders)
								{
								bwsa.OrigDirtyFlagValue = thisLayout.IsLayoutDirty;
								break;
								}
							}

						if (m_dsPanelView.Tables.IndexOf("tmp_Reminders") != -1) { m_dsPanelView.Tables.Remove("tmp_Reminders"); }
						m_dsPanelView.Tables.Add(new DataTable("tmp_Reminders"));
						bwsa.TargetDataTable = m_dsPanelView.Tables["tmp_Reminders"];
						bwsa.ProcessingCompleteDelegate = new delPanelbwComplete(AsyncRemindersProcessComplete);
						bw1.RunWorkerAsync(bwsa);
						}
					else
						{
						uprgPanelView.Value = 0;
						ustsPanelView.Panels["Cancel"].Text = "Restart";
						foreach (Infragistics.Win.UltraWinTabControl.UltraTab dpnlCntlTabItem in utcPanelView.Tabs)
							{
							dpnlCntlTabItem.Enabled = true;
							}
						UpdateWindowTitle();
						}
					}
				}
			finally
				{
				if (dmb != null)
					{
					dmb.Dispose();
					}
				Cursor.Current = Cursors.Default;
				}
			}


		/// <summary>
		/// Does nothing, not even showing the wait box, when the register combo's text is empty.
		/// Unlike the GPRA and reminders loads, it does not copy a layout dirty flag into the start
		/// args.
		/// </summary>
		public void RefreshRegisterReminders()
			{

			if (cboRegisters.Text != String.Empty)
				{
				try
					{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					dmb = new DMsgBox("Opening Care Mgmt Reminders\n\nPlease wait...");
					dmb.Show();
					dmb.Refresh();
					dmb.Update();
					this.Update();
					if (!bw1.IsBusy)
						{
						SetControlStatusDuringLoad(true, "RegisterReminders");
						BMXNetConnectInfo nci = iCareDocumentManager.Current.AttemptNewConnection(false, this);
						if (nci != null)
							{
							ProgressiveLoadBWStartArgs bwsa = new ProgressiveLoadBWStartArgs();
							bwsa.BMXNetConnectInfo = nci;
							// The combo's items are DataRowView rows; the REGISTER column supplies
							// the third request field, for example "...^12^3^Asthma".
							DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
							String registerName = drv["REGISTER"].ToString();
							bwsa.RPCCallText = "BQI REGISTER REMIND BY PANEL^" + Panel.Owner.ToString();
							bwsa.RPCCallText = bwsa.RPCCallText + "^" + Panel.PanelIEN.ToString()
								+ "^" + registerName;
							if (m_dsPanelView.Tables.IndexOf("tmp_RegisterReminders") != -1) { m_dsPanelView.Tables.Remove("tmp_RegisterReminders"); }
							m_dsPanelView.Tables.Add(new DataTable("tmp_RegisterReminders"));
							bwsa.TargetDataTable = m_dsPanelView.Tables["tmp_RegisterReminders"];
							bwsa.ProcessingCompleteDelegate = new delPanelbwComplete(AsyncRegRemindersProcessComplete);
							bw1.RunWorkerAsync(bwsa);
							}
						else
							{
							uprgPanelView.Value = 0;
							ustsPanelView.Panels["Cancel"].Text = "Restart";
							foreach (Infragistics.Win.UltraWinTabControl.UltraTab dpnlCntlTabItem in utcPanelView.Tabs)
								{
								dpnlCntlTabItem.Enabled = true;
								}
							UpdateWindowTitle();
							// Returning inside try still runs the finally block, so the wait box
							// is disposed and the cursor restored.
							return;
							}
						}
					}
				finally
					{
					if (dmb != null)
						{
						dmb.Dispose();
						}
					Cursor.Current = Cursors.Default;
					}
				}
			}

		/// <summary>
		/// Guarded by the selected index rather than the text, so it runs only when an item is
		/// actually selected.
		/// </summary>
		public void RefreshRegisterMain()
			{

			if (cboRegisters.SelectedIndex != -1)
				{
				try
					{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					dmb = new DMsgBox("Opening Care Mgmt Main\n\nPlease wait...");
					dmb.Show();
					dmb.Refresh();
					dmb.Update();
					this.Update();
					if (!bw1.IsBusy)
						{
						SetControlStatusDuringLoad(true, "Registers");
						BMXNetConnectInfo nci = iCareDocumentManager.Current.AttemptNewConnection(false, this);
						if (nci != null)
							{
							ProgressiveLoadBWStartArgs bwsa = new ProgressiveLoadBWStartArgs();
							bwsa.BMXNetConnectInfo = nci;
							DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
							String registerName = drv["REGISTER"].ToString();
							bwsa.RPCCallText = "BQI GET REG DATA BY PANEL^" + Panel.Owner.ToString();
							bwsa.RPCCallText = bwsa.RPCCallText + "^" + Panel.PanelIEN.ToString() + "^" + registerName;
							// Only "Asthma" and "HIV Management System" map to a layout type. For
							// any other register, vlt stays Unknown, and the loop below matches
							// only a layout whose type is Unknown.
							ViewLayoutType vlt = ViewLayoutType.Unknown;
							switch (registerName)
								{
								case "Asthma":
									vlt = ViewLayoutType.Asthma;
									break;
								case "HIV Management System":
									vlt = ViewLayoutType.HMSRegister;
									break;
								}
							foreach (PnlLayout thisLayout in Panel.Layouts)
								{
								if (thisLayout.LayoutType == vlt)
									{
									bwsa.OrigDirtyFlagValue = thisLayout.IsLayoutDirty;
									break;
									}
								}
							// Each refresh targets its own table name, so the main register data
							// and the register reminders can coexist in the dataset.
							if (m_dsPanelView.Tables.IndexOf("tmp_RegisterMain") != -1) { m_dsPanelView.Tables.Remove("tmp_RegisterMain"); }
							m_dsPanelView.Tables.Add(new DataTable("tmp_RegisterMain"));
							bwsa.TargetDataTable = m_dsPanelView.Tables["tmp_RegisterMain"];
							bwsa.ProcessingCompleteDelegate = new delPanelbwComplete(AsyncRegDataProcessComplete);
							bw1.RunWorkerAsync(bwsa);
							}
						else
							{
							uprgPanelView.Value = 0;
							ustsPanelView.Panels["Cancel"].Text = "Restart";
							foreach (Infragistics.Win.UltraWinTabControl.UltraTab dpnlCntlTabItem in utcPanelView.Tabs)
								{
								dpnlCntlTabItem.Enabled = true;
								}
							UpdateWindowTitle();
							return;
							}
						}
					}
				finally
					{
					if (dmb != null)
						{
						dmb.Dispose();
						}
					Cursor.Current = Cursors.Default;
					}
				}
			}

		/// <summary>
		/// Loads diagnostic categories for the panel through the same worker path. Its target table
		/// is named "PanelDxCats" and no layout dirty flag is passed.
		/// </summary>
		public void RefreshDiagnosticTags()
			{
			try
				{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				dmb = new DMsgBox("Opening Diagnostic Tags Data\n\nPlease wait...");
				dmb.Show();
				dmb.Refresh();
				dmb.Update();
				this.Update();
				if (!bw1.IsBusy)
					{
					string tabName = "Diagnostic Tags";
					// The tab name here includes a space, unlike the single-word names the other
					// refreshes pass.
					SetControlStatusDuringLoad(true, tabName);
					BMXNetConnectInfo nci = iCareDocumentManager.Current.AttemptNewConnection(false, this);
					if (nci != null)
						{
						ProgressiveLoadBWStartArgs bwsa = new ProgressiveLoadBWStartArgs();
						bwsa.BMXNetConnectInfo = nci;
						bwsa.RPCCallText = "BQI GET DX CAT BY PANEL^" + Panel.Owner.ToString();
						bwsa.RPCCallText = bwsa.RPCCallText + "^" + Panel.PanelIEN.ToString()
							;
						if (m_dsPanelView.Tables.IndexOf("PanelDxCats") != -1) { m_dsPanelView.Tables.Remove("PanelDxCats"); }
						m_dsPanelView.Tables.Add(new DataTable("PanelDxCats"));
						bwsa.TargetDataTable = m_dsPanelView.Tables["PanelDxCats"];
						bwsa.ProcessingCompleteDelegate = new delPanelbwComplete(AsyncDXCatProcessComplete);
						// AsyncDXCatProcessComplete is handed over as the completion delegate; the
						// grid is not touched here.
						bw1.RunWorkerAsync(bwsa);
						}
					else
						{
						uprgPanelView.Value = 0;
						ustsPanelView.Panels["Cancel"].Text = "Restart";
						foreach (Infragistics.Win.UltraWinTabControl.UltraTab dpnlCntlTabItem in utcPanelView.Tabs)
							{
							dpnlCntlTabItem.Enabled = true;
							}
						UpdateWindowTitle();
						return;
						}
					}
				}
			finally
				{
				if (dmb != null)
					{
					dmb.Dispose();
					}
				Cursor.Current = Cursors.Default;
				}
			}

		}
	}
