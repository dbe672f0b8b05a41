using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;
using iCareControlLibrary1;

namespace GalvoZa.iCare
{
    public partial class DPatientView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Refreshes the best practice treatment prompts datatable based on the selected filter.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboBPPromptFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//this code is run when the form is initializing.  Don't want it to run then
			if(cboBPPromptFilter.Tag != null)
				return;

			//if the patient is deceased don't do anything, display this message instead
			if(blnDeceased)
			{
				// A deceased patient gets no query; the dataset and grid keep whatever they held,
				// and only the row counts are refreshed.
				System.Windows.Forms.MessageBox.Show(this, "This patient is deceased.  Best Practice prompt data not available.");
				iCareUtilities.UpdateStatusBarRowCounts(ugdTxPrompts, ustsTxPrompts);
				return;
			}

            this.Update();

			//remove existing prompts from the patient view TreatmentPrompts
			if(m_dsPatientView.Tables.IndexOf("PatTreatmentPrompts") != -1)
			{
				// The old table must go before the new one is added, because a DataSet rejects a
				// second table with the same name.
				m_dsPatientView.Tables.Remove("PatTreatmentPrompts");
			}

			//get replacement text from Best Practice treatment prompts
			string strPatIDText; 
            // The RPC string has the form "command^DFN^limit"; for DFN 1234 and "TOP 5" it becomes
            // "BQI PATIENT TRMT PROMPTS^1234^5", and any other filter leaves the limit empty as
            // "...^1234^".
            strPatIDText = "BQI PATIENT TRMT PROMPTS^" + Patient.DFN.ToString();

			if (cboBPPromptFilter.SelectedItem.ToString() == "TOP 5")
			{
				strPatIDText+= "^5";
			}
			else
			{
			strPatIDText+= "^";
			}

			DataTable dtRPMSData = DocManager.RPMSDataTable(strPatIDText,"PatTreatmentPrompts");
			// The dataset keeps its own copy and the grid binds to a further copy, so edits or
			// sorting in the grid never change m_dsPatientView.
			m_dsPatientView.Tables.Add (dtRPMSData.Copy ());	// put it in the dataset
			ugdTxPrompts.DataSource = m_dsPatientView.Tables["PatTreatmentPrompts"].Copy();

			ugdTxPrompts.Tag = null;

			iCareUtilities.SetUGDisplayFormats(ugdTxPrompts);	// descriptions, tool tips, etc.	
			
			ugdTxPrompts.Selected.Rows.Clear();

			if(ugdTxPrompts.Rows.Count > 0)
			{
				//activate the first row, select it, and make it active
				ugdTxPrompts.Rows[0].Activate();
				ugdTxPrompts.Rows[0].Selected= true;

				//When the user clicks a row in a single-row selection grid, you have to set the active row   
				//in order to get the click to select the row.  Otherwise, you have to click twice   
				//on the row to get this effect.  
				ISelectionManager sm = ugdTxPrompts;   
				// Setting the pivot item makes a single click on another row select it, instead of
				// needing two clicks.
				sm.SetPivotItem(ugdTxPrompts.Rows[ 0 ], false );  
			}

			//update the new row counts of the grids
			iCareUtilities.UpdateStatusBarRowCounts(ugdTxPrompts, ustsTxPrompts);

			//These are the sort orders for the treatment grid - they're always the same and
			//that's why they need to be handled here
			ugdTxPrompts.DisplayLayout.Bands[ 0 ].ResetSortedColumns();
			// The sort is reset and rebuilt after each rebind: category first, then display order,
			// both ascending.
			ugdTxPrompts.DisplayLayout.Bands[ 0 ].SortedColumns.Add ("CATEGORY",false);
			ugdTxPrompts.DisplayLayout.Bands[ 0 ].SortedColumns.Add ("DISPLAY_ORDER",false);

			//set ultragrid column/row grouping
			iCareUtilities.SetUGGroupByFormat(ugdTxPrompts);

			//remove the layout, add it back, and load the grid state
			if(ugdTxPrompts.Layouts.Exists("DesignTime"))
				ugdTxPrompts.Layouts.Remove(ugdTxPrompts.Layouts["DesignTime"]);
			// The "DesignTime" layout is replaced with a snapshot of the current layout, so later
			// resets restore this sorted and grouped state.
			ugdTxPrompts.Layouts.Add("DesignTime");
			ugdTxPrompts.Layouts["DesignTime"].Load(ugdTxPrompts.DisplayLayout, PropertyCategories.All);

			//get the last date the treatment prompts were run
			strPatIDText = "BQI GET LAST TRMT RUN^" + Patient.DFN.ToString();

			DataTable dtLastRun = DocManager.RPMSDataTable(strPatIDText, "tmp_LastRun");
			string strLastRun = "";
			//only one record returned
			if(dtLastRun.Rows.Count == 1)
			{
				//if the returned date/time is empty: '{Not Available}' gets passed,
				//but in case the RPMS code every changes
				if(iCareUtilities.RowToValDT(dtLastRun.Rows[0], "LAST_UPDATE_DATETIME") != System.DateTime.MinValue)
				{
					// RowToValDT returning DateTime.MinValue is treated as no date, so only a real
					// date is formatted for display.
					strLastRun = iCareUtilities.RowToValDT(dtLastRun.Rows[0], "LAST_UPDATE_DATETIME").ToString(iCareUtilities.DateTimeDispFormat());
				}
				else
				{
					strLastRun = "{Not Available}";
				}
			}
			else
			{
				// Zero rows, or more than one row, is also shown as not available rather than
				// picking a row.
				strLastRun = "{Not Available}";
			}

			//update the message in the treatment prompts tab
			ulblTxPromptsLabel.Text = "";
			tftTreatmentPrompts.Text = "Patient Best Practice Prompts data current as of: " + strLastRun;
		}

		private void DPatientView_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ShowPatientViewHelp();

			// Marking the event handled stops the request from bubbling to the parent and opening
			// help a second time.
			hlpevent.Handled = true;
		}

		private void ugdDocuments_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			// The wait cursor is never restored here; Windows Forms puts it back on the next mouse
			// move or message loop.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			string strReportText = "";
			DataTable dtDocument;
			string strDocContentQuery;

			if (ugdDocuments.Selected.Rows.Count >= 1)
			{

                // Every selected row is fetched, not just the double-clicked one, and the texts
                // are joined with a blank line between them.
                for (int nIndex = 0; nIndex < ugdDocuments.Selected.Rows.Count; nIndex++)
                {
                    strDocContentQuery = iCareUtilities.UGCToStr(ugdDocuments.Selected.Rows[nIndex], "TIUDA");
                    strDocContentQuery = "BQI GET TIU DOC TEXT^" + strDocContentQuery;
                    dtDocument = iCareDocumentManager.Current.RPMSDataTable(strDocContentQuery, "tmp_Document");

                    if (nIndex > 0) strReportText += "\n\n";
                    // Each query is expected to return at least one row; an empty table would
                    // throw on Rows[0].
                    strReportText += iCareUtilities.RowToValStr(dtDocument.Rows[0], "REPORT_TEXT");
                }

                // The dialog title comes from the double-clicked row even when several notes are
                // joined.
                DTextView dtvDocument = new DTextView(
                    iCareUtilities.UGCToStr(e.Row, "TITLE"), 
                    strReportText, 
                    false);

				dtvDocument.ShowDialog(this);
			}
			else
			{
				MessageBox.Show(this, "Document information not found for the selected item.", "RPMS iCare");
			}
		}

		private void ugdDocuments_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			iCareUtilities.UpdateStatusBarRowCounts(ugdDocuments, ustsDocuments);
		}

		/// <summary>
		/// Event handler for the Documents tab timeframe filter.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboDocumentTimeFrame_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The refresh flag is set even while the combo is initializing, so the next
			// RefreshDocumentTab call reloads the data.
			ugdDocuments.Tag = "Refresh";	// initialize documents refresh flag
			// A non-null Tag marks form initialization, and no refresh runs then.
			if (cboDocumentTimeFrame.Tag == null)
			{
				RefreshDocumentTab();	//create query to select progress notes
			}
		}

		private void utbmDocuments_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "Refresh":
					try
                    {

						ugdDocuments.Tag = "Refresh";
						RefreshDocumentTab();   //create query to select progress notes	
						this.Update();
					}
					finally
                    {
					}

					break;

				case "Reset View":
					ResetDocumentsView();
					break;

                case "View Multiple Notes":
                    string strReportText = "";
                    DataTable dtDocument;
                    string strDocContentQuery;

                    if (ugdDocuments.Selected.Rows.Count >= 1)
                    {

                        // Same fetch-and-join as the double-click handler, but titled "Multiple
                        // Notes" because no single row is picked out.
                        for (int nIndex = 0; nIndex < ugdDocuments.Selected.Rows.Count; nIndex++)
                        {
                            strDocContentQuery = iCareUtilities.UGCToStr(ugdDocuments.Selected.Rows[nIndex], "TIUDA");
                            strDocContentQuery = "BQI GET TIU DOC TEXT^" + strDocContentQuery;
                            dtDocument = iCareDocumentManager.Current.RPMSDataTable(strDocContentQuery, "tmp_Document");
                                                       

                            if (nIndex > 0) strReportText += "\n\n";
                             strReportText += iCareUtilities.RowToValStr(dtDocument.Rows[0], "REPORT_TEXT");
                        }

                        DTextView dtvDocument = new DTextView("Multiple Notes", strReportText, false);

                        dtvDocument.ShowDialog(this);
                    }
                    else
                    {
                        MessageBox.Show(this, "Document information not found for the selected item.", "RPMS iCare");
                    }
                    break;

				default:
					break;
			}
		}

		/// <summary>
		/// Update the PCC Tab options when user check/uncheck an option
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void utrPCCFilters_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			// Continue only IF both lists are populated
			if (this.cboType.SelectedIndex != -1 && cboType.SelectedIndex != 0 && this.cboTimeframe.DataSource != null)
			{
				this.RefreshPCCView();
			}
		}

		#region Family History
		/// <summary>
		/// Initiates a data maint action for the family history
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void utbmFamilyHistory_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "Add Family History":
					AddFamHx();
					break;
				case "Edit Family History":
					EditFamHx();
					break;
				case "Delete Family History":
					DeleteFamHx();
					break;
				case "Reassign Condition":
					ReassignFamHxCond();
					break;
				default:
					break;
			}
		}
		#endregion

		private void DGenEdit_UltraToolbarMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "iCare Help":
					ShowPatientViewHelp();
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// A delegate used to declare the structure of the OpenWindowFromList method.
		/// </summary>
		private delegate void delOpenWindowFromList(string strWindowKey);
	}

	/// <summary>
	/// Grid editor whose toolbar adds and deletes rows directly and lets subscribers cancel OK and
	/// Cancel.
	/// </summary>
	public class MultipleItemEditorReg : MultipleItemEditor
	{
        public override void utbmMain_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Add":
                    // Adding a row needs a bound data source; without one the click does nothing.
                    if (UltraGrid.DataSource != null) 
                    {
                        UltraGrid.Rows.Band.AddNew(); 
                    }
                    break;
                case "Edit":
                    break;
                case "Delete":
                    if (UltraGrid.ActiveRow != null)
                    {
                        //hold onto the row so we can still reference the datarow if necessary
                        UltraGridRow row = UltraGrid.ActiveRow;
                        UltraGrid.ActiveRow.Delete();
                    }
                    break;
                case "Spacer":
                    break;
                case "OK":
                    System.ComponentModel.CancelEventArgs ceOK = new System.ComponentModel.CancelEventArgs();
                    // Subscribers may set Cancel in the before-event; the after-event is raised
                    // only when no one cancelled.
                    OnBeforeOKClick(ceOK);
                    if (!ceOK.Cancel) 
                    {
                        OnAfterOKClick(new EventArgs());
                    }
                    break;
                case "Cancel":
                    System.ComponentModel.CancelEventArgs ceCancel = new System.ComponentModel.CancelEventArgs();
                    OnBeforeCancelClick(ceCancel);
                    if (!ceCancel.Cancel) 
                    {
                        OnAfterCancelClick(new EventArgs());
                    }
                    break;
                default:
                    // Unknown keys return at once, the same as break here since nothing follows
                    // the switch.
                    return;
            }
        }
	}

	/// <summary>
	/// Expandable group box painted with double buffering to reduce flicker when it is redrawn.
	/// </summary>
	public class DBUltraExpandableGroupBox : UltraExpandableGroupBox
	{
		#region Construction
		public DBUltraExpandableGroupBox() : base()
		{
			InitializeComponent();
			// UserPaint together with AllPaintingInWmPaint routes all drawing through WM_PAINT,
			// which OptimizedDoubleBuffer needs to take effect.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		public DBUltraExpandableGroupBox(System.ComponentModel.IContainer container) : base()
		{
			// The control is registered with the designer's container so it is disposed together
			// with that container.
			container.Add(this);
			InitializeComponent();
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
