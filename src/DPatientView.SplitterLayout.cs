/*
 * Shows the detail of one selected visit, selects the patient tab saved in the user's preferences,
 * and sizes the nested splitters on the snapshot and cover sheet tabs. Each column is split by a
 * column splitter, and for three-pane columns a second "Top" splitter divides that splitter's
 * Panel1. So the panes are, from the top: Top.Panel1, Top.Panel2 and the column's Panel2. Each
 * Adjust method reads which group boxes are expanded and gives the free height to the open panes.
 * Collapsed panes are shrunk to their minimum size and their splitter is fixed. Heights subtract
 * m_conSplitterHgt once for each splitter bar.
 */
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
       /// <summary>
       /// Asks the server for the report of the visit in the single selected grid row and shows it
       /// in a modal text window owned by this form.
       /// </summary>
       private void ViewSelectedResultVisit( Infragistics.Win.UltraWinGrid.UltraGrid ugdResults)
        {
            // Exactly one row must be selected. With no rows or several rows the user gets a
            // message and nothing is requested.
            if (ugdResults.Selected.Rows.Count != 1)
            {
                if (ugdResults.Selected.Rows.Count == 0)
                {
                    MessageBox.Show(this, "No visits was selected to display", "RPMS iCare");
                    return;
                }
                else
                {
                    MessageBox.Show(this, "Please only select one visit at a time for display.", "RPMS iCare");
                    return;
                }
            }
            // The visit key is taken from the VISIT_IEN cell of the selected row and added to the
            // RPC name after a caret.
            string sVisitIEN = iCareUtilities.UGCToStr(ugdResults.Selected.Rows[0],"VISIT_IEN");
            string sRPCText;
            sRPCText = "BQI GET VISIT RECORD^" + sVisitIEN;
            // The returned table must have at least one row, because only the REPORT_TEXT of row 0
            // is read and shown.
            DataTable tmpTable = iCareDocumentManager.Current.RPMSDataTable(sRPCText, "tmp_Visit");
            string sVisitInfo = iCareUtilities.RowToValStr(tmpTable.Rows[0], "REPORT_TEXT");
            // The window title is this form's own caption with a suffix added. ShowDialog blocks
            // until the user closes the detail window.
            DTextView frmTempFrame = new DTextView(this.Text + " - Visit Detail", sVisitInfo , false);
            frmTempFrame.ShowDialog(this);
        }

		/// <summary>
		/// Applies two saved user preferences: the default patient tab and whether the record view
		/// opens maximized.
		/// </summary>
		public void SetDefaultTab()
		{
		    try
			{
				//selection for last default PATIENTVIEW if one exists
				string sRPCText = "BQI GET USER PREFS";
				// Preferences come back as one row. PATIENT_VIEW holds a tab IEN and RECORD_VIEW
				// holds the maximize flag.
				DataTable tmpTable = DocManager.RPMSDataTable(sRPCText, "tmp_UserPrefs");
				string sDefaultTabIEN = iCareUtilities.RowToValStr(tmpTable.Rows[0],"PATIENT_VIEW");
				string sMaximizeMode = iCareUtilities.RowToValStr(tmpTable.Rows[0],"RECORD_VIEW");
				// Only the exact value "X" maximizes the window. Any other value leaves
				// WindowState as it is.
				if (sMaximizeMode == "X") WindowState = System.Windows.Forms.FormWindowState.Maximized;
				int iFIRST_TAB_IEN=1;
				// A blank or non-numeric preference falls back to IEN 1. The RowFilter below then
				// still gets a plain number.
				if(!iCareUtilities.IsInteger(sDefaultTabIEN))
				{
					sDefaultTabIEN=iFIRST_TAB_IEN.ToString();
				}
				// The global Tabs table is copied, so setting RowFilter on DefaultView changes the
				// copy's view and not the shared table's view.
				DataTable dtTabs = iCareUtilities.RPMSGetGlobalTable("Tabs", false).Copy();
		
				// The IEN is compared as a quoted string. Type and IEN must both match, so an
				// integer IEN that has no Patient tab gives an empty table.
				dtTabs.DefaultView.RowFilter = "TAB_TYPE = 'Patient' AND IEN = '" + sDefaultTabIEN + "'";
				DataTable dtViewTabs = dtTabs.DefaultView.ToTable();
				dtViewTabs.TableName = "Patient Tab Lookup";

				// TAB_KEY of the first match names the tab to select in utcPatientView. The lookup
				// relies on a match existing, because Rows[0] is read directly.
				string sDefaultTabKey = iCareUtilities.RowToValStr(dtViewTabs.Rows[0],"TAB_KEY");
                utcPatientView.Tabs[sDefaultTabKey].Selected = true;
			}
			finally
			{
			}
		}
		/// <summary>
		/// Sizes the three-pane left snapshot column. From the top, the panes belong to
		/// uegbSnapDiagTags (splSnapShotLeftColTop.Panel1), uegbFamilyHistory (its Panel2) and
		/// uegbReproductiveFactors (splSnapShotLeftCol.Panel2).
		/// </summary>
		private void AdjustSnapshotLeftColumn()
		{
			// With the top box collapsed, its pane is pinned at Panel1MinSize and locked. The rest
			// of the column is then shared between the middle and bottom panes.
			if(uegbSnapDiagTags.Expanded == false)
			{
				splSnapShotLeftColTop.SplitterDistance = splSnapShotLeftColTop.Panel1MinSize;
				splSnapShotLeftColTop.IsSplitterFixed = true;
				if(uegbFamilyHistory.Expanded == true)
				{
					if(uegbReproductiveFactors.Expanded == true)
					{
						// The splitter lands at the top pane's minimum plus one bar, plus half of
						// the height left after that. For example, with a height of 606, a Top
						// minimum of 20 and a bar of 3, this gives (606-23)/2+23 = 314.
						if(((splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel1MinSize+m_conSplitterHgt))/2+(splSnapShotLeftColTop.Panel1MinSize+m_conSplitterHgt))>=splSnapShotLeftCol.Panel1MinSize)
						{
							splSnapShotLeftCol.SplitterDistance = (splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel1MinSize+m_conSplitterHgt))/2+(splSnapShotLeftColTop.Panel1MinSize+m_conSplitterHgt);
						}
						else
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShotLeftCol.Panel1MinSize;
						}
					}
					else
					{
						// With the bottom box collapsed, the bottom pane keeps only its
						// Panel2MinSize plus one bar, and the middle pane takes all the rest.
						if((splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splSnapShotLeftCol.Panel1MinSize)
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShotLeftCol.Panel1MinSize;
						}
						splSnapShotLeftCol.IsSplitterFixed = true;
					}
				}
				else
				{
					// With both the top and middle boxes collapsed, Panel1 shrinks to its minimum,
					// so the bottom pane gets the remaining height.
					splSnapShotLeftCol.SplitterDistance = splSnapShotLeftCol.Panel1MinSize;
					splSnapShotLeftCol.IsSplitterFixed = true;
				}
			}
			else
			{
                // The top box is expanded here, so both splitters are placed, and the column
                // splitter is set before the Top splitter is computed.
                if (uegbFamilyHistory.Expanded == true)
				{
					if(uegbReproductiveFactors.Expanded == true)
					{
						// With all three expanded, the height left after two bars is split into
						// thirds, and the column splitter sits at two thirds. For example,
						// (606-6)/3*2 = 400, using integer division.
						if(((splSnapShot.Panel1.Height-2*m_conSplitterHgt)/3*2)>=splSnapShotLeftCol.Panel1MinSize)
						{
							splSnapShotLeftCol.SplitterDistance = (splSnapShot.Panel1.Height-2*m_conSplitterHgt)/3*2;
						}
						else
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShotLeftCol.Panel1MinSize;
						}
						// This reads LeftCol.Panel1.Height, which the assignment just above has
						// changed, and halves it between the top and middle panes. For example,
						// (400-3)/2 = 198.
						if(((splSnapShotLeftCol.Panel1.Height-m_conSplitterHgt)/2)>=splSnapShotLeftColTop.Panel1MinSize)
						{
							splSnapShotLeftColTop.SplitterDistance = (splSnapShotLeftCol.Panel1.Height-m_conSplitterHgt)/2;
						}
						else
						{
							splSnapShotLeftColTop.SplitterDistance = splSnapShotLeftColTop.Panel1MinSize;
						}
					}
					else
					{
						// With the bottom box collapsed, the bottom pane keeps its minimum. The
						// top and middle panes then split what remains above it.
						if((splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splSnapShotLeftCol.Panel1MinSize)
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShotLeftCol.Panel1MinSize;
						}
						splSnapShotLeftCol.IsSplitterFixed = true;
						// The space above the bottom pane, minus the Top splitter's own bar, is
						// halved between the top and middle panes.
						if(((splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2)>=splSnapShotLeftColTop.Panel1MinSize)
						{
							splSnapShotLeftColTop.SplitterDistance = (splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2;
						}
						else
						{
							splSnapShotLeftColTop.SplitterDistance = splSnapShotLeftColTop.Panel1MinSize;
						}
					}
				}
				else
				{
					// The middle box is collapsed, so the middle pane is kept at Top.Panel2MinSize
					// and the top and bottom panes share the rest.
					if(uegbReproductiveFactors.Expanded == true)
					{
						// The column height, minus the middle minimum and two bars, is halved.
						// Panel1 gets half the remaining height plus nothing for the middle pane,
						// and the Top splitter then trims Panel1 down.
						if(((splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2)>=splSnapShotLeftCol.Panel1MinSize)
						{
							splSnapShotLeftCol.SplitterDistance = (splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2;
						}
						else
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShotLeftCol.Panel1MinSize;
						}
						// The Top splitter leaves exactly the middle minimum plus a bar above the
						// bottom pane. It uses the bottom pane's actual height after the column
						// splitter moved.
						if((splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splSnapShotLeftCol.Panel2.Height+m_conSplitterHgt))>=splSnapShotLeftColTop.Panel1MinSize)
						{
							splSnapShotLeftColTop.SplitterDistance = (splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splSnapShotLeftCol.Panel2.Height+m_conSplitterHgt));
						}
						else
						{
							splSnapShotLeftColTop.SplitterDistance = splSnapShotLeftColTop.Panel1MinSize;
						}
						splSnapShotLeftColTop.IsSplitterFixed = true;
					}
					else
					{
						// Only the top box is open. The bottom pane is set to its minimum first,
						// and then the middle pane to its minimum, so the top pane gets all that
						// is left.
						if((splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splSnapShotLeftCol.Panel1MinSize)
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShot.Panel1.Height-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splSnapShotLeftCol.SplitterDistance = splSnapShotLeftCol.Panel1MinSize;
						}
						splSnapShotLeftCol.IsSplitterFixed = true;
						// This subtracts both minimum sizes and two bars from the full column
						// height, which gives the top pane the remainder.
						if((splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splSnapShotLeftColTop.Panel1MinSize)
						{
							splSnapShotLeftColTop.SplitterDistance = (splSnapShot.Panel1.Height-(splSnapShotLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splSnapShotLeftCol.Panel2MinSize+m_conSplitterHgt));
						}
						else
						{
							splSnapShotLeftColTop.SplitterDistance = splSnapShotLeftColTop.Panel1MinSize;
						}
						splSnapShotLeftColTop.IsSplitterFixed = true;
					}
				}
			}
		}

		/// <summary>
		/// Sizes the two-pane right snapshot column. uegbLastMeasurements is in Panel1 and
		/// uegbLastRoutineEvents is in Panel2.
		/// </summary>
		private void AdjustSnapshotRightColumn()
		{
			if(uegbLastMeasurements.Expanded == true)
			{
				if(uegbLastRoutineEvents.Expanded == true)
				{
					// When both boxes are open, the height minus one bar is halved. For example,
					// (500-4)/2 = 248 with a bar of 4.
					if(((splSnapShot.Panel2.Height-m_conSplitterHgt)/2)>=splSnapShotRightCol.Panel1MinSize)
					{
						splSnapShotRightCol.SplitterDistance = (splSnapShot.Panel2.Height-m_conSplitterHgt)/2;
					}
					else
					{
						splSnapShotRightCol.SplitterDistance = splSnapShotRightCol.Panel1MinSize;
					}
				}
				else
				{
					// Like every other branch, this one keeps the distance at or above
					// Panel1MinSize when the panel is short.
					if((splSnapShot.Panel2.Height-(splSnapShotRightCol.Panel2MinSize+m_conSplitterHgt)) >= splSnapShotRightCol.Panel1MinSize)
					{
						splSnapShotRightCol.SplitterDistance = splSnapShot.Panel2.Height-(splSnapShotRightCol.Panel2MinSize+m_conSplitterHgt);
					}
					else
					{
						splSnapShotRightCol.SplitterDistance = splSnapShotRightCol.Panel1MinSize;
					}
					splSnapShotRightCol.IsSplitterFixed = true;
				}
			}
			else
			{
				// With the top box collapsed, Panel1 shrinks to its minimum and the lower pane
				// gets the rest, whatever state the lower box is in.
				splSnapShotRightCol.SplitterDistance = splSnapShotRightCol.Panel1MinSize;
				splSnapShotRightCol.IsSplitterFixed = true;
			}
		}

		/// <summary>
		/// Uses the same three-pane rules as AdjustSnapshotLeftColumn, over splCoverSheet.Panel1.
		/// uegbVisits is on top, uegbSchedAppts is in the middle and uegbProviders is at the
		/// bottom.
		/// </summary>
		private void AdjustCoverSheetLeftColumn()
		{
            if (uegbVisits.Expanded == false)
			{
                splCoverSheetLeftColTop.SplitterDistance = splCoverSheetLeftColTop.Panel1MinSize;
                splCoverSheetLeftColTop.IsSplitterFixed = true;
                if (uegbSchedAppts.Expanded == true)
				{
					if(uegbProviders.Expanded == true)
					{
						// The top pane is at its minimum here, and the height below it is halved
						// between the middle and bottom panes.
						if(((splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel1MinSize+m_conSplitterHgt))/2+(splCoverSheetLeftColTop.Panel1MinSize+m_conSplitterHgt))>=splCoverSheetLeftCol.Panel1MinSize)
						{
							splCoverSheetLeftCol.SplitterDistance = (splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel1MinSize+m_conSplitterHgt))/2+(splCoverSheetLeftColTop.Panel1MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheetLeftCol.Panel1MinSize;
						}
					}
					else
					{
						if((splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetLeftCol.Panel1MinSize)
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheetLeftCol.Panel1MinSize;
						}
						splCoverSheetLeftCol.IsSplitterFixed = true;
					}
				}
				else
				{
					splCoverSheetLeftCol.SplitterDistance = splCoverSheetLeftCol.Panel1MinSize;
					splCoverSheetLeftCol.IsSplitterFixed = true;
				}
			}
			else
			{
				if(uegbSchedAppts.Expanded == true)
				{
					if(uegbProviders.Expanded == true)
					{
						// When all three are open, the column splitter is set at two thirds, and
						// then the Top splitter halves the resulting Panel1. The order matters,
						// because the second step reads the height that the first step just set.
						if(((splCoverSheet.Panel1.Height-2*m_conSplitterHgt)/3*2)>=splCoverSheetLeftCol.Panel1MinSize)
						{
							splCoverSheetLeftCol.SplitterDistance = (splCoverSheet.Panel1.Height-2*m_conSplitterHgt)/3*2;
						}
						else
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheetLeftCol.Panel1MinSize;
						}
						if(((splCoverSheetLeftCol.Panel1.Height-m_conSplitterHgt)/2)>=splCoverSheetLeftColTop.Panel1MinSize)
						{
							splCoverSheetLeftColTop.SplitterDistance = (splCoverSheetLeftCol.Panel1.Height-m_conSplitterHgt)/2;
						}
						else
						{
							splCoverSheetLeftColTop.SplitterDistance = splCoverSheetLeftColTop.Panel1MinSize;
						}
					}
					else
					{
						if((splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetLeftCol.Panel1MinSize)
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheetLeftCol.Panel1MinSize;
						}
						splCoverSheetLeftCol.IsSplitterFixed = true;
						if(((splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2)>=splCoverSheetLeftColTop.Panel1MinSize)
						{
							splCoverSheetLeftColTop.SplitterDistance = (splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2;
						}
						else
						{
							splCoverSheetLeftColTop.SplitterDistance = splCoverSheetLeftColTop.Panel1MinSize;
						}
					}
				}
				else
				{
					if(uegbProviders.Expanded == true)
					{
						// The middle pane is kept at its minimum, and the top and bottom panes
						// split the rest evenly.
						if(((splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2)>=splCoverSheetLeftCol.Panel1MinSize)
						{
							splCoverSheetLeftCol.SplitterDistance = (splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2;
						}
						else
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheetLeftCol.Panel1MinSize;
						}
						// This reads the bottom pane's current height, so it depends on the column
						// splitter having been moved on the line above.
						if((splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetLeftCol.Panel2.Height+m_conSplitterHgt))>=splCoverSheetLeftColTop.Panel1MinSize)
						{
							splCoverSheetLeftColTop.SplitterDistance = (splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetLeftCol.Panel2.Height+m_conSplitterHgt));
						}
						else
						{
							splCoverSheetLeftColTop.SplitterDistance = splCoverSheetLeftColTop.Panel1MinSize;
						}
						splCoverSheetLeftColTop.IsSplitterFixed = true;
					}
					else
					{
						if((splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetLeftCol.Panel1MinSize)
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheet.Panel1.Height-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetLeftCol.SplitterDistance = splCoverSheetLeftCol.Panel1MinSize;
						}
						splCoverSheetLeftCol.IsSplitterFixed = true;
						if((splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetLeftColTop.Panel1MinSize)
						{
							splCoverSheetLeftColTop.SplitterDistance = (splCoverSheet.Panel1.Height-(splCoverSheetLeftColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetLeftCol.Panel2MinSize+m_conSplitterHgt));
						}
						else
						{
							splCoverSheetLeftColTop.SplitterDistance = splCoverSheetLeftColTop.Panel1MinSize;
						}
						splCoverSheetLeftColTop.IsSplitterFixed = true;
					}
				}
			}
		}

		/// <summary>
		/// Uses the three-pane rules again for splCoverSheet.Panel2. uegbInsurance is on top,
		/// uegbPanels is in the middle and uegbRegisters is at the bottom.
		/// </summary>
		private void AdjustCoverSheetRightColumn()
		{
			if(uegbInsurance.Expanded == false)
			{
				splCoverSheetRightColTop.SplitterDistance = splCoverSheetRightColTop.Panel1MinSize;
				splCoverSheetRightColTop.IsSplitterFixed = true;
				if(uegbPanels.Expanded == true)
				{
					if(uegbRegisters.Expanded == true)
					{
						// The top pane is pinned, so the column splitter sits at the top minimum
						// plus one bar, plus half of the remaining height.
						if(((splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel1MinSize+m_conSplitterHgt))/2+(splCoverSheetRightColTop.Panel1MinSize+m_conSplitterHgt))>=splCoverSheetRightCol.Panel1MinSize)
						{
							splCoverSheetRightCol.SplitterDistance = (splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel1MinSize+m_conSplitterHgt))/2+(splCoverSheetRightColTop.Panel1MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheetRightCol.Panel1MinSize;
						}
					}
					else
					{
						if((splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetRightCol.Panel1MinSize)
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheetRightCol.Panel1MinSize;
						}
						splCoverSheetRightCol.IsSplitterFixed = true;
					}
				}
				else
				{
					splCoverSheetRightCol.SplitterDistance = splCoverSheetRightCol.Panel1MinSize;
					splCoverSheetRightCol.IsSplitterFixed = true;
				}
			}
			else
			{
				if(uegbPanels.Expanded == true)
				{
					if(uegbRegisters.Expanded == true)
					{
						// All three panes are open, so they get about a third of the height each,
						// after two bars are taken away.
						if(((splCoverSheet.Panel2.Height-2*m_conSplitterHgt)/3*2)>=splCoverSheetRightCol.Panel1MinSize)
						{
							splCoverSheetRightCol.SplitterDistance = (splCoverSheet.Panel2.Height-2*m_conSplitterHgt)/3*2;
						}
						else
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheetRightCol.Panel1MinSize;
						}
						if(((splCoverSheetRightCol.Panel1.Height-m_conSplitterHgt)/2)>=splCoverSheetRightColTop.Panel1MinSize)
						{
							splCoverSheetRightColTop.SplitterDistance = (splCoverSheetRightCol.Panel1.Height-m_conSplitterHgt)/2;
						}
						else
						{
							splCoverSheetRightColTop.SplitterDistance = splCoverSheetRightColTop.Panel1MinSize;
						}
					}
					else
					{
						if((splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetRightCol.Panel1MinSize)
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheetRightCol.Panel1MinSize;
						}
						splCoverSheetRightCol.IsSplitterFixed = true;
						if(((splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2)>=splCoverSheetRightColTop.Panel1MinSize)
						{
							splCoverSheetRightColTop.SplitterDistance = (splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2;
						}
						else
						{
							splCoverSheetRightColTop.SplitterDistance = splCoverSheetRightColTop.Panel1MinSize;
						}
					}
				}
				else
				{
					if(uegbRegisters.Expanded == true)
					{
						if(((splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2)>=splCoverSheetRightCol.Panel1MinSize)
						{
							splCoverSheetRightCol.SplitterDistance = (splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel2MinSize+m_conSplitterHgt)-m_conSplitterHgt)/2;
						}
						else
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheetRightCol.Panel1MinSize;
						}
						// The Top splitter leaves the middle pane at its minimum plus one bar,
						// measured from the bottom pane's new actual height.
						if((splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetRightCol.Panel2.Height+m_conSplitterHgt))>=splCoverSheetRightColTop.Panel1MinSize)
						{
							splCoverSheetRightColTop.SplitterDistance = (splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetRightCol.Panel2.Height+m_conSplitterHgt));
						}
						else
						{
							splCoverSheetRightColTop.SplitterDistance = splCoverSheetRightColTop.Panel1MinSize;
						}
						splCoverSheetRightColTop.IsSplitterFixed = true;
					}
					else
					{
						if((splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetRightCol.Panel1MinSize)
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheet.Panel2.Height-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt);
						}
						else
						{
							splCoverSheetRightCol.SplitterDistance = splCoverSheetRightCol.Panel1MinSize;
						}
						splCoverSheetRightCol.IsSplitterFixed = true;
						// Only the top box is open. Both lower panes are held at their minimums,
						// and the top pane takes whatever height remains.
						if((splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt)) >= splCoverSheetRightColTop.Panel1MinSize)
						{
							splCoverSheetRightColTop.SplitterDistance = (splCoverSheet.Panel2.Height-(splCoverSheetRightColTop.Panel2MinSize+m_conSplitterHgt)-(splCoverSheetRightCol.Panel2MinSize+m_conSplitterHgt));
						}
						else
						{
							splCoverSheetRightColTop.SplitterDistance = splCoverSheetRightColTop.Panel1MinSize;
						}
						splCoverSheetRightColTop.IsSplitterFixed = true;
					}
				}
			}
		}
  }
}
