/*
 * Sends toolbar clicks and key presses on the patient view form's tabs to the form's refresh,
 * recalc, reset, print, search and edit routines, switching on each tool's Key string. Several
 * actions call the RPMS server with caret-delimited RPC strings of the form "NAME^arg^arg" and
 * read a RESULT column from the first returned row. Editing actions first require the editor or
 * package-manager security key and then ask for an RPMS lock; the problem-list delete releases its
 * lock in a finally block. Entering a register rebuilds the "RegisterData" and "Register Params"
 * tables in m_dsPatientView before the register form is filled and its triggers run. A shortcut
 * filter limits Del, F2 and F3 to the Problems tab.
 */
using System;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinTabControl;
using System.Collections.Generic;
using iCareControlLibrary1;
namespace GalvoZa.iCare
{
	public partial class DPatientView : Form
	{
		# region General Logic

		/// <summary>
		/// This Key Press event is here to catch a Return or Enter key which does not typically trigger the ToolClick event.
		/// The logic here is copied from the ToolClick event for clicking the Patient Search button in Patient Document Main.
		/// A search is then conducted.
		/// </summary>
		private void utbmPatientMain_ToolKeyPress(object sender, ToolKeyPressEventArgs e)
		{
			// Only the patient search text box is handled, and key presses on other tools are left
			// unhandled.
			if (e.Tool.Key == "txtPatientSearch")
			{
				if (e.KeyChar == ((char)Keys.Enter))
				{
					// The text is read from the tool collection because the key event only carries
					// the typed character.
					string strInputText = ((TextBoxTool)utbmPatientMain.Tools["txtPatientSearch"]).Text;
					// An empty box shows a prompt instead of searching, but text made only of
					// spaces passes this check and is searched.
					if (strInputText != "")
					{
						iCareDocumentManager.DiCareMain.QuickSearch(strInputText, this);
					}
					else
					{
						MessageBox.Show(this, "Please enter search text, before clicking the Find button.");
					}
					// Marking Enter handled in both branches stops the text box from processing it
					// further.
					e.Handled = true;
				}
				// Suppress decimal (.) key in name search:
				if (e.KeyChar == '.')
				{
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// This Tool Click event is here to manage the partial to be displayed in the Alerts tab. 
		/// </summary>
		private void utbmFlags_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Clear and Show both go through ActUponSelectedFlag with the action name, and Refresh
			// does nothing here but still reaches the row-count update below.
			switch (e.Tool.Key)
			{
				case "Clear":
					ActUponSelectedFlag("Clear");
					break;
				case "Show":
					ActUponSelectedFlag("Show");
					break;
				case "Refresh":
					break;
				case "Background Jobs":
					var bckProc = new DBackProcProperties();
					// Closing the dialog with anything other than OK returns early and skips the
					// status bar update, while OK falls through to it.
					if (bckProc.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					break;
			}
			// Recounts the ugdAlerts rows into ustsFlags after every key, including unknown ones,
			// except a cancelled Background Jobs dialog.
			iCareUtilities.UpdateStatusBarRowCounts(ugdAlerts, ustsFlags);
		}

		/// <summary>
		/// This Tool Click event is here to manage the partial to be displayed in the Reminders tab. 
		/// </summary>
		private void utbmReminders_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Recalc":
					// Added version 11.1, patch 1008
					RecalcReminders();
					break;
				case "Glossary":
					iCareUtilities.DisplayRemindersHelp();
					break;
				case "Refresh":
					try
					{
                        // Update repaints the form before the blocking server call, and the wait
                        // cursor then shows during the call.
                        this.Update();
                        Cursor.Current = Cursors.WaitCursor;
                        string strPtDfn = m_PtDocument.DFN.ToString();
						// For a DFN of 123 this builds "BQI REFRESH PATIENT REMINDERS^123".
						string strRPC = "BQI REFRESH PATIENT REMINDERS^" + strPtDfn;
                        DataTable dtResults = DocManager.RPMSDataTable(strRPC, "tmp_PtRems");
                        // Only the first row is read, so an empty result table throws here.
                        DataRow drResult = dtResults.Rows[ 0 ];
                        // The cast requires RESULT to hold a boxed int, and only 1 counts as
                        // success.
                        int iRetRes = ( int )drResult[ "RESULT" ];
                        if( iRetRes == 1 )
                        {
                            // Each already-bound reminders grid, this tab's and the Care Mgmt
                            // tab's, is tagged "Refresh" before RefreshReminders runs, and unbound
                            // grids stay untagged.
                            if( ugdReminders.DataSource != null ) ugdReminders.Tag = "Refresh";
                            if( ugdRegReminders.DataSource != null ) ugdRegReminders.Tag = "Refresh";
                            RefreshReminders();
                        }
                        else MessageBox.Show(this, "Unable to refresh the Patient Reminders");
				    }
					finally
					{
					}
					break;
				case "Reset View":
					ResetRemindersView();
					break;
				case "Background Jobs":
					var bckProc = new DBackProcProperties();
					if (bckProc.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					break;
			}
		}

		/// <summary>
		/// This Tool Click event is here to manage the partial to be displayed in the TX Prompts tab.
		/// </summary>
		private void utbmTxPrompts_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Recalc":
					RecalcTxPrompts();
					break;
				case "Glossary":
					iCareUtilities.DisplayTxPromptsHelp();
					break;
				case "Refresh":
					try
					{
						this.Update();
						Cursor.Current = Cursors.WaitCursor;
						// No server refresh call is made for TX Prompts; only a grid that already
						// has a data source is tagged before RefreshTxPrompts.
						if (ugdTxPrompts.DataSource != null) ugdTxPrompts.Tag = "Refresh";
						RefreshTxPrompts();
					}
					finally
					{
					}
					break;
				case "Reset View":
					ResetTxPromptsView();
					break;
				case "Background Jobs":
					var bckProc = new DBackProcProperties();
					if (bckProc.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					break;
			}
		}

		/// <summary>
		/// This Tool Click event is here to manage the partial to be displayed in the GPRA tab. 
		/// </summary>
		private void utbmGPRA_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Recalc":
					RecalcGPRA();
					break;
				case "GPRA Help":
					iCareUtilities.DisplayGPRAHelp();
					break;
				// Refresh has no action on the GPRA tab.
				case "Refresh":
					break;
				case "Background Jobs":
					var bckProc = new DBackProcProperties();
					if (bckProc.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					break;
			}
		}

		/// <summary>
		/// This Tool Click event is here to manage the partial to be displayed in the General Reports tab. 
		/// </summary>
		private void utbmGenReports_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Print":
				{
					if (dlgPrint.ShowDialog() == DialogResult.OK)
					{
						// The shared uprintDocument prints whatever its PageBody Tag points to,
						// and the register tab sets the same Tag to rtbpRegMain, so it must be set
						// here before each print.
						uprintDocument.PageBody.Tag = this.rtbpGenReports;
						uprintDocument.Print();
					}
				}
					break;
				case "Print Preview":
				{
					// The document and its Tag are set before the preview opens, so the preview
					// shows the General Reports text.
					udlgPrintPreview.Document = uprintDocument;
					this.uprintDocument.PageBody.Tag = this.rtbpGenReports;
					udlgPrintPreview.ShowDialog();
				}
					break;
				case "Find":
					// The shared find dialog is pointed at the General Reports text box each time
					// it opens.
					m_dstSearchText.ShowMe(rtbpGenReports);
					break;
				case "Refresh":
					RefreshSummSuppData();
					break;
			}
		}

		/// <summary>
		/// This Tool Click event is here to manage the tool button that launches the Patient Care Coordination partial modal form. 
		/// </summary>
		private void utbmPCC_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Add Event":
					try
					{
						// A user holding neither key only sees the message, and no edit dialog
						// opens.
						if (!iCareUtilities.CurrentUserHasEditorKey() && 
							!iCareUtilities.CurrentUserHasPackageManagerKey())
						{
							MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) " +
							  "or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", 
							  MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						}
						else
						{
							Cursor.Current = Cursors.WaitCursor;
							// The event type comes from the "Column1" value of the selected
							// cboType row.
							var drev = (DataRowView)cboType.SelectedItem;
							// A fresh PtDocument is loaded for the current patient's DFN and
							// passed to the editor instead of m_PtDocument.
							var ptVital = new PtDocument(Patient.DFN);
							ptVital.Load(Patient.DFN);
							var dPccEdit = new DPccEdit(DocManager, ptVital, drev["Column1"].ToString());
							// Cancelling returns before the refresh, so the PCC view reloads only
							// after OK.
							if (dPccEdit.ShowDialog(this) != DialogResult.OK)
							{
								return;
							}
							Cursor.Current = Cursors.WaitCursor;
                            RefreshPCCView();
						}
					}
					finally
					{
					}
					break;
				case "Graph It!":
					GraphIt();
					break;
				case "Reset View":
					ResetPCCView();
					break;
			}
		}

		#endregion

		#region Problem List

		/// <summary>
		/// This Tool Click event is here to manage the tool button that launches the Problem List partial modal form. 
		/// </summary>
		private void utbmProbList_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key.ToString())
			{
				case "Reset View":
					ResetProbListView();
					break;
				case "Edit Problem List":
					EditProblemList();
					break;
				case "Add Problem":
					AddProblem();
					break;
				case "Edit Problem":
					EditSelectedProblem();
					break;
				case "Delete Problem":
					// Deleting requires either security key, and the method returns before any
					// lock is attempted.
					if (!iCareUtilities.CurrentUserHasEditorKey() && 
						!iCareUtilities.CurrentUserHasPackageManagerKey())
					{
						MessageBox.Show("This option requires either the iCare Editor (BQIZCMED) " +
						  "or iCare Package Manager (BQIZMGR) security key.", "Insufficient Access Rights", 
						  MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						return;
					}
					if (ugdProblemList.Selected.Rows.Count == 0)
					{
						MessageBox.Show("Please select at least one problem to delete.");
						return;
					}
					// The prompt pluralizes by count, so 3 rows read "delete the 3 selected
					// problems" and 1 row reads "problem", and the default button is No.
					if (MessageBox.Show("Are you sure that you would like to permanently " + 
						"delete the " + ugdProblemList.Selected.Rows.Count + " selected problem" + 
						(ugdProblemList.Selected.Rows.Count > 1 ? "s" : "") + " from the RPMS server?",
						"Confirm problem record delete", MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						return; // Delete Aborted
					}
					//  Acquire RPMS Lock
					bool bProblemsLocked = iCareDocumentManager.Current.AttemptPatientLock("BQI LOCK RECORD BY TYPE",
						Patient.DFN.ToString(), "Problem List", string.Empty);
					// The try/finally makes sure a lock that was taken is released even if a
					// delete call throws.
					try
					{
						// If the lock is not acquired, nothing is deleted, no message is shown,
						// and the finally block skips the unlock.
						if (bProblemsLocked)
						{
							foreach (UltraGridRow dr in ugdProblemList.Selected.Rows)
							{
								string strPbLien = string.Empty;
								// A row whose band has no PBLIEN column, or whose value is empty,
								// gets a message and is skipped while the remaining rows are still
								// processed.
								if (dr.Band.Columns.Exists("PBLIEN"))
								{
									strPbLien = iCareUtilities.UGCToStr(dr, "PBLIEN");
								}
								if (string.IsNullOrEmpty(strPbLien))
								{
									MessageBox.Show("Unable to delete the selected problem due " +
										"to problem with it's internal ID value.");
									continue; // Use next record
								}
								// With DFN 123 and PBLIEN 45 this builds "BQI UPDATE PROBLEM
								// LIST^123^D^45", where D selects the delete action.
								string strRPC = "BQI UPDATE PROBLEM LIST^" + Patient.DFN.ToString() + @"^D^" + strPbLien;
								DataTable  dtDelete = iCareDocumentManager.Current.RPMSDataTable(strRPC, "DeleteResult");
								// An empty result table is treated as success and shows no
								// message.
								if (dtDelete.Rows.Count > 0)
								{
									DataRow drResult = dtDelete.Rows[ 0 ];
									// Any RESULT string other than "1" counts as failure, its MSG
									// text is shown, and the loop goes on with the next row.
									var blErrorOccurred = iCareUtilities.RowToValStr(drResult, "RESULT") != "1";
									if (blErrorOccurred)
									{
										MessageBox.Show(this, "Unable to delete the record from RPMS.\n" + 
											"RPMS Error: " + iCareUtilities.RowToValStr(drResult, "MSG"), 
                                            string.Empty, MessageBoxButtons.OK);
									}
								}
							}
							// The grid is refreshed once after all rows, even if some deletes
							// failed.
							ugdProblemList.Tag = "Refresh";
							RefreshProblems();
						}
					}
					finally
					{
						//  Release RPMS Lock
						if (bProblemsLocked)
						{
							iCareDocumentManager.Current.AttemptPatientUnLock("BQI UNLOCK RECORD BY TYPE",
								Patient.DFN.ToString(), "Problem List", string.Empty);
						}
					}
					break;
			}
		}

		private void utbmProbList_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
		{
			// The Shortcut values are cast to int to compare them with the tool's resolved
			// shortcut.
			const int DEL = (int)Shortcut.Del;
			const int F2  = (int)Shortcut.F2;
			const int F3  = (int)Shortcut.F3;
			int iShortcutResolved = (int)e.Tool.ShortcutResolved;
			// Checks whether the user is currently typing in the patient search box.
			bool blInTextSearch   = ((TextBoxTool)utbmPatientMain.Tools["txtPatientSearch"]).IsInEditMode;
			bool blInProblems     = utcPatientView.SelectedTab.Key == "Problems";
			// Del is cancelled while the search box is in edit mode or when the Problems tab is
			// not selected, so the key is not turned into a toolbar command there.
			if (iShortcutResolved == DEL && (blInTextSearch || !blInProblems))
			{
				e.Cancel = true;
			}
			else if ((iShortcutResolved == F2 || iShortcutResolved == F3) && !blInProblems)
			{
				e.Cancel = true;
			}
		}

		#endregion

		#region Quality Management Registers

		private void utbmRegisters_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Splits the caret-delimited strings returned by the associated-diagnosis helpers.
			char[] delim = new char[ 1 ] { '^' };
			switch( e.Tool.Key )
			{
				case "Enter":
				{
					try
					{
						// With no register selected, nothing is changed.
						if( cboRegisters.SelectedIndex == -1 )
						{
							return;
						}
						var drView    = ( DataRowView )cboRegisters.SelectedItem;
						string strReg = drView[ "REGISTER" ].ToString();
						var blIsLock  = false;
						if( !iCareUtilities.CurrentUserHasEditorKey() && 
							!iCareUtilities.CurrentUserHasPackageManagerKey() )
						{
							MessageBox.Show( "This option requires either the iCare Editor (BQIZCMED) " +
								"or iCare Package Manager (BQIZMGR) security key.",
								"Insufficient Access Rights", MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
							return; //  No active RPMS Lock acquired
						}
						// blIsLock becomes true when the lock attempt fails, yet the data still
						// loads and the flag only makes the form read-only further down.
						if( !iCareDocumentManager.Current.AttemptPatientLock( "BQI LOCK PATIENT BY REGISTER",
							Patient.DFN.ToString(), strReg, "0" ) )
						{
							blIsLock     = true; //  No active RPMS Lock acquired
						}
						//  Only update if willing to do so
						utbmRegisters.Tools[ "Enter" ].SharedProps.Visible        = false;
						utbmPatientMain.Tools[ "RegEnterData" ].SharedProps.Visible = false;
						utbmPatientMain.Tools[ "RegMain" ].SharedProps.Enabled = true;
						utcRegisters.Enabled = true;
						string strPtDfn = Patient.DFN.ToString();
						//  Restructure existing table
						DataTable  dtRegData = iCareDocumentManager.Current.RPMSDataTable(
							"BQI GET REG DATA BY PATIENT^" + strPtDfn + @"^" + strReg, "RegisterData");
						// The copy is taken before the multi-valued cells are trimmed, so
						// dtOrgVals keeps the full server values for RefreshRegisterForm.
						DataTable  dtOrgVals = dtRegData.Copy();
						foreach( DataColumn dc in dtRegData.Columns )
						{
							// Only row 0 is examined, so the server must return at least one row.
							string strCellVal = iCareUtilities.RowToValStr( dtRegData.Rows[ 0 ], dc.ColumnName );
							if( strCellVal.Contains( Convert.ToChar( 28 ).ToString() ) )
							{
								// Split value and take first value
								var strItems = strCellVal.Split( Convert.ToChar( 28 ) );
								// A cell containing character code 28 keeps only its first piece,
								// so "A" + char 28 + "B" becomes "A".
								dtRegData.Rows[ 0 ][ dc.ColumnName ] = strItems[ 0 ];
							}
						}
						// The parameter table is fetched again each time a register is entered,
						// so it always matches the register being entered.
						if( m_dsPatientView.Tables.Contains( "Register Params" ) ) m_dsPatientView.Tables.Remove( "Register Params" );
						if( m_dsPatientView.Tables.IndexOf( "Register Params" ) == -1 )
						{
							// For a register named Asthma this requests "BQI GET VFILE
							// DISPLAY^Asthma^R".
							DataTable dt = iCareDocumentManager.Current.RPMSDataTable( @"BQI GET VFILE DISPLAY^" +
								strReg + @"^R", "RegisterParams" );
							// Single quotes are doubled for the filter expression, so a name like
							// Men's Health becomes 'Men''s Health'.
							dt.DefaultView.RowFilter = @"VFILE_NAME = '" + strReg.Replace( "'", "''" ) + @"'";
							// ToTable copies only the filtered rows into a new table, which is
							// renamed and given an empty PROPOSED column before it is stored.
							var dtRegParams = dt.DefaultView.ToTable();
							dtRegParams.TableName = "Register Params";
							dtRegParams.Columns.Add( "PROPOSED" );
							m_dsPatientView.Tables.Add( dtRegParams );
						}
						// Empty strings in the register row are turned into DBNull, guided by the
						// parameter table just stored.
						iCareUtilities.ConvertRowStringEmptytoDBNull( dtRegData.Rows[ 0 ], m_dsPatientView.Tables[ "Register Params" ] );
						// Any earlier register's data table is removed first, so the data set
						// holds only one RegisterData table.
						if( m_dsPatientView.Tables.Contains( "RegisterData" ) ) m_dsPatientView.Tables.Remove( "RegisterData" );
						m_dsPatientView.Tables.Add( dtRegData );
						// BE SURE TO RESTRUCTURE DATATABLE(S)
						RefreshRegisterForm( dtRegData, dtOrgVals );
						ProcessRegMainTriggers();
						// Ending the edit and then accepting changes makes the loaded and
						// trigger-set values the Unchanged baseline.
						bsRegData.EndEdit();
						m_dsPatientView.Tables[ "RegisterData" ].AcceptChanges();
						//  Disable Register Data form if lock isn't acquired.
						if( blIsLock )
						{
							pnlRegDataFill.Tag = "Locked";
							EnableRegMainForm( false );
							utbmRegMain.Tools[ "Save" ].SharedProps.Enabled = false;
						}
						else
						{
							pnlRegDataFill.Tag = "Unlocked";
							EnableRegMainForm( true );
							utbmRegMain.Tools[ "Save" ].SharedProps.Enabled = true;
						}
						RefreshRegisterReportsMenu( strReg );
					}
					finally
					{
						Cursor.Current = Cursors.WaitCursor;
					}
				}
					break;
				case "Accept":
				{
					var drView    = ( DataRowView )cboRegisters.SelectedItem;
					string strReg = drView[ "REGISTER" ].ToString();
					// The helper's result is split on carets, where piece 1 is the problem IEN and
					// piece 3 is part of the problem name, so "x^45^y^Asthma" gives "45" and
					// "Asthma"; fewer than four pieces throws.
					string strAssoDxReturn = GetAssocDxTagInfo( strReg );
					string[] strReturns    = strAssoDxReturn.Split( delim );
					string   strProblemIen = strReturns[ 1 ];
					string strPartOfExactProblemName = strReturns[ 3 ];
					// The action code "A" marks the tag as accepted.
					UpdateAssocDxTag( strProblemIen, "A", strPartOfExactProblemName ); // Accept
				}
					break;
				case "Add Tag":
				{
					var drView    = ( DataRowView )cboRegisters.SelectedItem;
					string strReg = drView[ "REGISTER" ].ToString();
					string strAssoDxReturn = GetAssocDxTagInfo( strReg );
					string[] strReturns    = strAssoDxReturn.Split( delim );
					string   strProblemIen = strReturns[ 1 ];
					// Only piece 1, the problem IEN, is needed to add a tag.
					AddAssocDxTag( strProblemIen );
				}
					break;
			}
		}

        private void utbmRegData_ToolClick(object sender, ToolClickEventArgs e)
        {
            // The register name is read from the combo before the switch, so every tool on this
            // toolbar needs a selected register.
            DataRowView drv = (DataRowView)cboRegisters.SelectedItem;
            string strReg = drv["REGISTER"].ToString();
            switch( e.Tool.Key )
            {
                case "Save":
                    if (MessageBox.Show("This Care Mgmt data will be saved to the patient's Care Mgmt record in RPMS.\n\n" +
                        "Do you want to continue?", "Confirm save to Care Mgmt", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    // Ends pending binding-source edits before the nested grids are flushed.
                    bsRegData.EndEdit();
                    //+ bsRegData.Current Is a DataRowView object
                    foreach (Control c in pnlRegDataFill.Controls)
                    {
                        if (c.GetType() == typeof(DBUltraExpandableGroupBox))
                        {
                            DBUltraExpandableGroupBox gb = (DBUltraExpandableGroupBox)c;
                            foreach (Control p in gb.Panel.Controls)
                            {
                                if (p.GetType() == typeof(DBLayoutPanel))
                                {
                                    foreach (Control m in p.Controls)
                                    {
                                        if (m.GetType() == typeof(iCareControlLibrary1.MultipleItemEditor))
                                        {
                                            iCareControlLibrary1.MultipleItemEditor mie = (iCareControlLibrary1.MultipleItemEditor)m;
                                            mie.UltraGrid.UpdateData();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // If validation fails the switch is left and nothing is saved.
                    if (!ValidateChildren())
                    {
                        MessageBox.Show("Validation failed - please correct fields with error icons");
                        break;
                    }
                    var dvCur = (DataRowView)bsRegData.Current;
                    DataRow drCur = dvCur.Row;
                    // The current row is marked VALIDATED "Y" before it is sent to RPMS, and the
                    // register data is then reloaded.
                    drCur["VALIDATED"] = "Y";
                    SaveRegDataToRPMS();
                    RefreshRegisterData(strReg);
                    break;
                case "Glossary":
                    // Two registers have their own glossaries, and every other register uses the
                    // generic help, which is passed the register name.
                    if (strReg == "HIV Management System") iCareUtilities.DisplayHMSGlossary();
                    else if (strReg == "Asthma") iCareUtilities.DisplayAsthmaGlossary();
                    else iCareUtilities.DisplayRegisterMainHelp(strReg);
                    break;
                case "Print":
                    if (dlgPrint.ShowDialog() == DialogResult.OK)
                    {
                        uprintDocument.PageBody.Tag = rtbpRegMain;
                        uprintDocument.Print();
                    }
                    break;
                case "Print Preview":
                {
                    udlgPrintPreview.Document = uprintDocument;
                    this.uprintDocument.PageBody.Tag = rtbpRegMain;
                    udlgPrintPreview.ShowDialog();
                }
                    break;
                case "Find":
                    m_dstSearchText.ShowMe(rtbpRegMain);
                    break;
                case "Refresh":
                    RefreshRegisterMain();
                    break;
                default:
                    // Any other key whose Tag holds a DataRow is treated as a report for the
                    // current patient, while a null Tag is ignored.
                    if (e.Tool.SharedProps.Tag != null)
                    {
                        DataRow dr = (DataRow)e.Tool.SharedProps.Tag;
                        int iPtDfn = Patient.DFN;
                        DisplayReport(iPtDfn.ToString(), dr);
                    }
                    break;
            }
        }
        
		#region Care Mgmt Stats
		// Register Reminders Tab Section

		private void utbmRegReminders_ToolClick(object sender, ToolClickEventArgs e)
		{
			// This mirrors the Reminders toolbar, but it calls RefreshRegReminders and has no
			// Background Jobs case.
			switch (e.Tool.Key)
			{
				case "Recalc":
					// Added version 11.1, patch 1008
					RecalcReminders();
					break;
				case "Glossary":
					iCareUtilities.DisplayRemindersHelp();
					break;
				case "Refresh":
					try
					{
						this.Update();
						Cursor.Current = Cursors.WaitCursor;
						var strPtDfn = m_PtDocument.DFN.ToString();
						var strRpc   = "BQI REFRESH PATIENT REMINDERS^" + strPtDfn;
						var tblResults = DocManager.RPMSDataTable(strRpc, "tmp_PtRems");
						DataRow result  = tblResults.Rows[ 0 ];
						var intRetRes   = (int)result["RESULT"];
						if (intRetRes == 1)
						{
						    // Both reminders grids are tagged because the server refresh covers
						    // both tabs.
						    if (ugdRegReminders.DataSource != null) ugdRegReminders.Tag = "Refresh";
						    if (ugdReminders.DataSource    != null) ugdReminders.Tag = "Refresh";
						    RefreshRegReminders();
						}
						else MessageBox.Show(this, "Unable to refresh the Patient Care Mgmt Reminders");
					}
					finally
					{
					}
					break;
				case "Reset View":
					ResetRegRemindersView();
					break;
			}
		}

		#endregion

		#region Diagnostic Categories

		private void utbmDiagCat_ToolClick(object sender, ToolClickEventArgs e)
		{
			switch (e.Tool.Key)
			{
				case "Recalc":
					// Added version 11.1, patch 1008
					RecalcDxTags();
					break;
				case "Glossary":
					iCareUtilities.DisplayDxTagHelp();
					break;
				case "Reset View":
					ResetDxTagView();
					break;
				case "Accept":
					// Accept, Not Accept and Propose pass the codes A, N and P with the current
					// grid selection.
					UpdateDxTag(ugdDxTagFactors.Selected, "A");
					break;
				case "Not Accept":
					UpdateDxTag(ugdDxTagFactors.Selected, "N");
					break;
				case "Propose":
					UpdateDxTag(ugdDxTagFactors.Selected, "P");
					break;
				case "Add":
					AddDxTag();
					break;
				case "History":
					// The history IEN comes from a single selected row. Otherwise it comes from
					// the first visible row when the only DIAG_CAT_IEN filter is one Equals
					// condition, and otherwise it stays empty.
					string strDiagCatIen = string.Empty;
					if (ugdDxTagFactors.Selected.Rows.Count == 1)
					{
						var drv      = ugdDxTagFactors.Selected.Rows[ 0 ];
						strDiagCatIen = iCareUtilities.UGCToStr(drv, "DIAG_CAT_IEN");
					}
					else if (ugdDxTagFactors.Rows.FilteredInRowCount > 0)
					{
						if (ugdDxTagFactors.Rows.ColumnFilters.IndexOf("DIAG_CAT_IEN") != -1)
						{
							ColumnFilter x = ugdDxTagFactors.Rows.ColumnFilters["DIAG_CAT_IEN"];
							if (x.FilterConditions.Count == 1)
							{
								FilterCondition fc = x.FilterConditions[ 0 ];
								if (fc.ComparisionOperator ==
									Infragistics.Win.UltraWinGrid.FilterComparisionOperator.Equals)
								{
									// The loop stops at the first row that is not filtered out.
									foreach (UltraGridRow dr in ugdDxTagFactors.Rows)
									{
										if (dr.IsFilteredOut) continue;
										strDiagCatIen = iCareUtilities.UGCToStr(dr, "DIAG_CAT_IEN");
										break;
									}
								}
							}
						}
					}
					int iPtDfn  = Patient.DFN;
					// Newlines in the HRN become commas in the caption, so an HRN of "123\n456"
					// shows as "Name (123,456)".
					var dTaghist = new DTagHistory(iPtDfn.ToString(), strDiagCatIen,
						Patient.PatientName + " (" + Patient.HRN.Replace("\n", ",") + ")");
					dTaghist.ShowDialog(this);
					break;
				case "Background Jobs":
					var bckProc = new DBackProcProperties();
					if (bckProc.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					break;
			}
		}
		#endregion
		#endregion
	}
}
