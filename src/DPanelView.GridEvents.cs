/*
 * Shared event handlers for the form's UltraGrid controls, most of which branch on the grid's Name
 * to give each grid its own behaviour. InitializeLayout attaches image value lists to flag columns
 * and a reminder value list with custom sort and filter comparers. InitializeRow styles cells on a
 * row's first initialization, using column-definition tables from RPMSGetGlobalTable that are
 * copied and keyed on CODE. For the register grid, InitializeRow underlines cells whose companion
 * "_HIDDEN" column carries link data, and DoubleClickRow reads that underline to choose between
 * opening patients and ViewLinkDetail. Row deletion is cancelled and cell activation is replaced
 * by whole-row selection.
 */
#region Namespaces

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Win;

#endregion

namespace GalvoZa.iCare
{
	public partial class DPanelView : System.Windows.Forms.Form
	{
		#region Common Grid Events

		//UltraWinGrid Events Set I

		private void ugd_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Cells in FLAG_INDICATOR are shown as an image only. Only the value "Y" has an item,
			// so any other value draws nothing. The layout's existing list is reused, so a
			// repeated InitializeLayout does not add a second list under the same key.
			if (e.Layout.Bands[0].Columns.Exists("FLAG_INDICATOR"))
			{
				if (e.Layout.Bands[0].Columns["FLAG_INDICATOR"].ValueList == null)
				{
					Infragistics.Win.ValueList valueList;
					if (e.Layout.ValueLists.Exists("FLAG_INDICATOR"))
					{
						valueList = e.Layout.ValueLists["FLAG_INDICATOR"];
					}
					else
					{
						valueList = e.Layout.ValueLists.Add("FLAG_INDICATOR");
						valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.ImageOnly;

						Infragistics.Win.ValueListItem valFlaggedItem;
						valFlaggedItem = valueList.ValueListItems.Add("Y", "Yes");
						valFlaggedItem.Appearance.Image = this.imageListPanelView.Images[30];
						valFlaggedItem.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
					}

					e.Layout.Bands[0].Columns["FLAG_INDICATOR"].ValueList = valueList;
				}
			}

			// The MFLG header loses its caption and shows image 0 with a tooltip. Cell value "A"
			// maps to the same image, so the header and the flagged cells match.
			if (e.Layout.Bands[0].Columns.Exists("MFLG"))
			{
				e.Layout.Bands[0].Columns["MFLG"].Header.Appearance.Image = this.imageListPanelView.Images[0];
				e.Layout.Bands[0].Columns["MFLG"].Header.Caption = "";
				e.Layout.Bands[0].Columns["MFLG"].Header.ToolTipText = "Manually Added";

				if (e.Layout.Bands[0].Columns["MFLG"].ValueList == null)
				{
					Infragistics.Win.ValueList valueList;

					if (e.Layout.ValueLists.Exists("MFLG"))
					{
						valueList = e.Layout.ValueLists["MFLG"];
					}
					else
					{
						valueList = e.Layout.ValueLists.Add("MFLG");
						valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.ImageOnly;

						Infragistics.Win.ValueListItem valManualItem;
						valManualItem = valueList.ValueListItems.Add("A", "Added");
						valManualItem.Appearance.Image = this.imageListPanelView.Images[0];
						valManualItem.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
					}

					e.Layout.Bands[0].Columns["MFLG"].ValueList = valueList;
				}
			}

			// The same call runs again after every sort change in ugd_AfterSortChange.
			iCareUtilities.SetUGMergeColFormat((Infragistics.Win.UltraWinGrid.UltraGrid)sender, 1);

			UltraGrid g = (UltraGrid)sender;
			if (g.Name == "ugdReminders" || g.Name == "ugdRegisterReminders")
			{
				// The shared global table is copied before PrimaryKey is set, so the global table
				// is not altered. The key on CODE lets Rows.Find look up a grid column by its Key;
				// DataRowCollection.Find throws when no primary key is set.
				DataTable dt = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames", false).Copy();
				DataColumn[] dtColumns = new DataColumn[1];
				dtColumns[0] = dt.Columns["CODE"];
				dt.PrimaryKey = dtColumns;

				Infragistics.Win.ValueList valueList;
				if (e.Layout.ValueLists.Exists("REMINDER"))
				{
					valueList = e.Layout.ValueLists["REMINDER"];
				}
				else
				{
					valueList = e.Layout.ValueLists.Add("REMINDER");
				}

				// Three fixed DateTime values at or just after DateTime.MinValue stand for
				// non-date states and display as the texts N/A, NDA and {D}. ugd_InitializeRow
				// tests cell text against these same strings, so the two places must stay in step.
				Infragistics.Win.ValueListItem vliNone = valueList.ValueListItems.Add(System.Convert.ToDateTime("01/01/0001 12:01:00 AM"), "N/A");
				Infragistics.Win.ValueListItem vliNo = valueList.ValueListItems.Add(System.Convert.ToDateTime("01/01/0001 12:00:00 AM"), "NDA");
				Infragistics.Win.ValueListItem vliDeclined = valueList.ValueListItems.Add(System.Convert.ToDateTime("01/01/0001 12:00:01 AM"), "{D}");
				
				// Only columns whose CODE row has TYPE "Reminders" get the list and the reminder
				// comparers; columns missing from the table are left as they are.
				foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn cell in g.Rows.Band.Columns)
				{
					DataRow drRemColumn = dt.Rows.Find(cell.Key);
					if (drRemColumn != null)
					{
						if (iCareUtilities.RowToValStr(drRemColumn, "TYPE") == "Reminders")
						{
							cell.ValueList = valueList;
							cell.SortComparer = new ReminderSortComparer();
							cell.RowFilterComparer = new ReminderFilterComparer();
						}
					}
				}
			}
		}

		private void ugd_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
		{
			UltraGrid ugd = (UltraGrid)sender;

			// The tooltip component is switched back on before the shared filter handling runs.
			if (this.ttpPanelView != null) { this.ttpPanelView.Active = true; }
			iCareUtilities.AfterRowFilterChanged_Common(ugd, ustsPanelView);
		}
	        
		private void ugd_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
		{
			// Every delete request is cancelled without a prompt, so rows cannot be removed from
			// these grids through the grid itself.
			e.DisplayPromptMsg = false;
			e.Cancel = true;
		}
        
		private void ugd_Enter(object sender, System.EventArgs e)
		{
			if (sender != null)
			{
				iCareUtilities.ugd_Enter_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender);
			}
		}
        
		private void ugd_Leave(object sender, System.EventArgs e)
		{
			// The Disposing check keeps the shared leave logic from running while the form is
			// being torn down.
			if (sender != null && !this.Disposing)
			{
				iCareUtilities.ugd_Leave_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender);
			}
		}

		private void ugd_BeforeCustomFilterDialog(object sender, Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventArgs e)
		{
			if (sender != null)
			{
				iCareUtilities.ugd_BeforeCustomFilterDialog_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender, e);
			}
		}

		private void ugd_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
		{
			UltraGrid ugd = (UltraGrid)sender;
			string prevSortOrder = string.Empty;
			string prevSortDir = string.Empty;

			// vlt stays Unknown for a grid not listed here, and then only a PnlLayout whose
			// LayoutType is Unknown can match below.
			ViewLayoutType vlt;

			vlt = ViewLayoutType.Unknown;
			switch (ugd.Name)
			{
				case "ugdPatients":
					vlt = ViewLayoutType.PatientList;
					break;

				case "ugdReminders":
					vlt = ViewLayoutType.Reminders;
					break;

				case "ugdGPRA":
					vlt = ViewLayoutType.GPRA;
					break;

				case "ugdRegisterMain":
					// Only the Asthma and HIV Management System registers map to a layout type;
					// any other selection, or no selection, leaves vlt as Unknown.
					DataRowView drvRegisterMain = (DataRowView)cboRegisters.SelectedItem;
					string cboRegistersItem = string.Empty;
					if (drvRegisterMain != null) { cboRegistersItem = iCareUtilities.RowToValStr(drvRegisterMain.Row, "REGISTER"); }
					switch (cboRegistersItem)
					{
						case "Asthma":
							vlt = ViewLayoutType.Asthma;
							break;

						case "HIV Management System":
							vlt = ViewLayoutType.HMSRegister;
							break;
					}
					break;
			}

			// The sort order and direction are recorded before UpdateSortOrder runs, so a change
			// can be detected afterwards. Only the first layout of the matching type is read.
			foreach (Object layout in Panel.Layouts)
			{
				PnlLayout l = (PnlLayout)layout;
				if (l.LayoutType == vlt)
				{
					prevSortOrder = l.SortOrder;
					prevSortDir = l.SortDir;
					break;
				}
			}

			this.UpdateSortOrder(ugd);

			foreach (Object layout in Panel.Layouts)
			{
				PnlLayout l = (PnlLayout)layout;
				if (l.LayoutType == vlt)
				{
					// The layout is marked dirty only when the stored order or direction actually
					// differs. This holds only if UpdateSortOrder writes to the same PnlLayout.
					// For example, a click that re-sorts the same column the same way leaves the
					// layout clean.
					if (prevSortOrder != l.SortOrder || prevSortDir != l.SortDir)
					{
						l.IsLayoutDirty = true;
						this.ustsPanelView.Panels["Layout"].Text = "Current Layout: Customized (edited)";
					}
					break;
				}
			}
			iCareUtilities.SetUGMergeColFormat(ugd, 1);
		}

		private void ugd_BeforeColPosChanged(object sender, Infragistics.Win.UltraWinGrid.BeforeColPosChangedEventArgs e)
		{
			// This keeps FLAG_INDICATOR in its place. A move is cancelled if it includes the flag
			// column itself, or if any other moved header reports visible position 0 while the
			// flag column is shown. One matching header is enough to stop the whole move.
			if (((UltraGrid)sender).Rows.Band.Columns.IndexOf("FLAG_INDICATOR") != -1)
			{
				foreach (Infragistics.Win.UltraWinGrid.ColumnHeader header in e.ColumnHeaders)
				{
					if (header.Column.Key == "FLAG_INDICATOR")
					{
						e.Cancel = true;
						break;
					}
					else if (header.Column.Key != "FLAG_INDICATOR" && header.VisiblePosition == 0 && !((UltraGrid)sender).Rows.Band.Columns["FLAG_INDICATOR"].Hidden)
					{
						e.Cancel = true;
						break;
					}
				}
			}
		}

		private void ugd_BindingContextChanged(object sender, System.EventArgs e)
		{
			UltraGrid g = (UltraGrid)sender;
			iCareUtilities.UpdateStatusBarRowCounts(g, this.ustsPanelView);
		}

		private void ugd_AfterRowInsert(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
		{
			// A newly inserted row is resized to fit its contents.
			e.Row.PerformAutoSize();
		}

		private void ugd_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			// Styling runs only on a row's first initialization. When a row is re-initialized
			// after a value change, the formatting set earlier stays as it was.
			if (!e.ReInitialize)
			{
				UltraGrid ugdTemp = (UltraGrid)sender;
				// A SENS_FLAG of "Y" puts alert image 5 on the name cell; any other value clears
				// it. The alert and diagnostic-tag grids use the PATIENT_NAME column, and all
				// other grids use PN.
				if (e.Row.Cells.IndexOf("SENS_FLAG") != -1)
				{
					if (iCareUtilities.UGCToStr(e.Row, "SENS_FLAG") == "Y")
					{
						if (ugdTemp.Name != "ugdAlerts" && ugdTemp.Name != "ugdDiagnosticTags")
						{
							e.Row.Cells["PN"].Appearance.Image = this.imageListAlerts.Images[5];
							e.Row.Cells["PN"].Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						}
						else
						{
							e.Row.Cells["PATIENT_NAME"].Appearance.Image = this.imageListAlerts.Images[5];
							e.Row.Cells["PATIENT_NAME"].Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						}

					}
					else
					{
						if (ugdTemp.Name != "ugdAlerts" && ugdTemp.Name != "ugdDiagnosticTags")
						{
							e.Row.Cells["PN"].Appearance.Image = null;
						}
						else
						{
							e.Row.Cells["PATIENT_NAME"].Appearance.Image = null;
						}
					}
				}

				if (ugdTemp.Name == "ugdPatients")
				{
					if (e.Row.Cells.IndexOf("COM") != -1)
					{
						if (e.Row.Cells.IndexOf("COMM_FLAG") != -1)
						{
							// COM gets the radar2.gif image only when the row also has COMM_FLAG
							// and that flag is "Y". The image is never cleared here.
							if (e.Row.Cells["COMM_FLAG"].Value.ToString() == "Y")
							{
								e.Row.Cells["COM"].Appearance.Image = this.imageListPanelView.Images["radar2.gif"];
								e.Row.Cells["COM"].Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
							}
						}
					}
				}

                if (ugdTemp.Name == "ugdGPRA")
				{
					if (e.Row.Cells.IndexOf("COM") != -1)
					{
						if (e.Row.Cells.IndexOf("COMM_FLAG") != -1)
						{
							if (e.Row.Cells["COMM_FLAG"].Value.ToString() == "Y")
							{
								e.Row.Cells["COM"].Appearance.Image = this.imageListPanelView.Images["radar2.gif"];
								e.Row.Cells["COM"].Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
							}
						}
					}

					DataTable dt = iCareUtilities.RPMSGetGlobalTable("GPRAColumnNames", false).Copy();
					DataColumn[] dtColumns = new DataColumn[1];
					dtColumns[0] = dt.Columns["CODE"];
					dt.PrimaryKey = dtColumns;

					foreach (Infragistics.Win.UltraWinGrid.UltraGridCell ugCell in e.Row.Cells)
					{
						DataRow drGPRAColumn = dt.Rows.Find(ugCell.Column.Key);
						if (drGPRAColumn != null)
						{
							// For PERFORMANCE columns, Y or YES shows green and N or NO shows bold
							// italic red. A PER_DIRECT of "R" swaps the two. For example, "YES"
							// under an "R" column is drawn bold italic red.
							if (iCareUtilities.RowToValStr(drGPRAColumn, "TYPE").ToUpper() == "PERFORMANCE")
							{
								if (ugCell.Text == "Y" || ugCell.Text == "YES")
								{
									//show green
									if (iCareUtilities.RowToValStr(drGPRAColumn, "PER_DIRECT") != "R")
										ugCell.Appearance.ForeColor = System.Drawing.Color.Green;
									else
									{
										ugCell.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.ForeColor = System.Drawing.Color.Red;
									}
								}
								else if (ugCell.Text == "N" || ugCell.Text == "NO")
								{
									//show red
									if (iCareUtilities.RowToValStr(drGPRAColumn, "PER_DIRECT") != "R")
									{
										ugCell.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.ForeColor = System.Drawing.Color.Red;
									}
									else
										ugCell.Appearance.ForeColor = System.Drawing.Color.Green;
								}
							}
						}
					}
				}

				if (ugdTemp.Name == "ugdReminders" || ugdTemp.Name == "ugdRegisterReminders")
				{
					if (e.Row.Cells.IndexOf("COM") != -1)
					{
						if (e.Row.Cells.IndexOf("COMM_FLAG") != -1)
						{
							if (e.Row.Cells["COMM_FLAG"].Value.ToString() == "Y")
							{
								e.Row.Cells["COM"].Appearance.Image = this.imageListPanelView.Images["radar2.gif"];
								e.Row.Cells["COM"].Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
							}
						}
					}

					DataTable dt = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames", false).Copy();
					DataColumn[] dtColumns = new DataColumn[1];
					dtColumns[0] = dt.Columns["CODE"];
					dt.PrimaryKey = dtColumns;

					foreach (Infragistics.Win.UltraWinGrid.UltraGridCell ugCell in e.Row.Cells)
					{
						DataRow drReminderColumn = dt.Rows.Find(ugCell.Column.Key);
						if (drReminderColumn != null)
						{
							if (iCareUtilities.RowToValStr(drReminderColumn, "TYPE") == "Reminders")
							{
								// The three sentinel texts are skipped, so their
								// DateTime.MinValue-based values are never treated as overdue
								// dates.
								if (ugCell.Text != "N/A" && ugCell.Text != "NDA" && ugCell.Text != "{D}")
								{
									// A due date on or before today gets image 34; a later date
									// clears the image. For example, yesterday's date is marked
									// and tomorrow's is not.
									if (System.Convert.ToDateTime(ugCell.Value).Date <= System.DateTime.Today.Date)
									{
										ugCell.Appearance.Image = this.imageListPanelView.Images[34];
										ugCell.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
									}
									else
									{
										ugCell.Appearance.Image = null;
									}
								}
							}
						}
					}
				}

				if (ugdTemp.Name == "ugdMyMeasures")
				{
					DataTable dt = iCareUtilities.RPMSGetGlobalTable("MeasuresColumnNames", false).Copy();
					DataColumn[] dtColumns = new DataColumn[1];
					dtColumns[0] = dt.Columns["CODE"];
					dt.PrimaryKey = dtColumns;

					foreach (Infragistics.Win.UltraWinGrid.UltraGridCell ugCell in e.Row.Cells)
					{
						DataRow drMeasureColumn = dt.Rows.Find(ugCell.Column.Key);
						if (drMeasureColumn != null)
						{
							// Reminder-type measure columns show C or CURRENT in green, and O or
							// OVERDUE in bold italic red. Performance columns follow the same Y/N
							// rule, including the PER_DIRECT swap used for the GPRA grid.
							if (iCareUtilities.RowToValStr(drMeasureColumn, "TYPE") == "Reminders")
							{
								if (ugCell.Text == "C" || ugCell.Text == "CURRENT")
								{
									ugCell.Appearance.ForeColor = System.Drawing.Color.Green;
								}
								else if (ugCell.Text == "O" || ugCell.Text == "OVERDUE")
								{
									ugCell.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
									ugCell.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
									ugCell.Appearance.ForeColor = System.Drawing.Color.Red;
								}
							}
							else if (iCareUtilities.RowToValStr(drMeasureColumn, "TYPE").ToUpper() == "PERFORMANCE")
							{
								if (ugCell.Text == "Y" || ugCell.Text == "YES")
								{
									//show green
									if (iCareUtilities.RowToValStr(drMeasureColumn, "PER_DIRECT") != "R")
										ugCell.Appearance.ForeColor = System.Drawing.Color.Green;
									else
									{
										ugCell.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.ForeColor = System.Drawing.Color.Red;
									}
								}
								else if (ugCell.Text == "N" || ugCell.Text == "NO")
								{
									//show red
									if (iCareUtilities.RowToValStr(drMeasureColumn, "PER_DIRECT") != "R")
									{
										ugCell.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
										ugCell.Appearance.ForeColor = System.Drawing.Color.Red;
									}
									else
										ugCell.Appearance.ForeColor = System.Drawing.Color.Green;
								}
							}
						}
					}

					// The row is resized after styling because bold text can need more room.
					e.Row.PerformAutoSize();
				}

				if (ugdTemp.Name == "ugdRegisterMain")
				{
					if (e.Row.Cells.IndexOf("COM") != -1)
					{
						if (e.Row.Cells.IndexOf("COMM_FLAG") != -1)
						{
							if (e.Row.Cells["COMM_FLAG"].Value.ToString() == "Y")
							{
								e.Row.Cells["COM"].Appearance.Image = this.imageListPanelView.Images["radar2.gif"];
								e.Row.Cells["COM"].Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
							}
						}
					}

					foreach (Infragistics.Win.UltraWinGrid.UltraGridCell ugCell in e.Row.Cells)
                    {
                        // A cell is underlined when its companion column, named with the cell's
                        // key plus "_HIDDEN", splits into at least two parts and the second part
                        // is not empty. For example, "x<sep>123" gives upper bound 1 and second
                        // part "123", so the cell is underlined.
                        if (ugCell.Band.Columns.IndexOf(ugCell.Column.Key + "_HIDDEN") != -1)
						{
                            string colSupportingInfo = iCareUtilities.UGCToStr(ugCell.Row, ugCell.Column.Key + "_HIDDEN");
							string[] supportingInfo = colSupportingInfo.Split('\x1A');
							if (supportingInfo.GetUpperBound(0) > 0)
							{
                                if (supportingInfo[1].Length > 0)
                                {
                                    ugCell.Appearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.True;
                                }
                            }
                        }
                    }
				}
			}
		}

		private void ugd_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
		{
			UltraGrid g = (UltraGrid)sender;
			// Cell activation is always cancelled. Instead, the current selection is dropped and
			// the cell's whole row is selected.
			e.Cancel = true;
			g.Selected.Rows.Clear();
			// The row is also made the selection pivot, the anchor from which a range selection is
			// extended.
			e.Cell.Row.Selected = true;
			((Infragistics.Win.ISelectionManager)g).SetPivotItem(e.Cell.Row, false);
		}
        
		private void ugd_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			UltraGrid g = (UltraGrid)sender;
			if (g.Name != "ugdRegisterMain")
			{
				this.OpenSelectedPatients(g);
			}
			else
			{
				// The event gives a row but not a cell, so the cell is found by hit-testing the
				// current mouse position in the grid's client coordinates.
				UIElement ueUIElement = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(((UltraGrid)sender).PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y)));
				// If no element or cell lies under the pointer, the double-click does nothing on
				// this grid.
				if (ueUIElement != null)
				{
					UltraGridCell cell = (UltraGridCell)ueUIElement.GetContext(typeof(UltraGridCell), true);
					if (cell != null)
					{
						// The underline set in ugd_InitializeRow marks a cell that has link detail
						// to show.
						if (cell.Appearance.FontData.Underline == Infragistics.Win.DefaultableBoolean.True)
						{
							this.ViewLinkDetail(cell);
						}
						else
						{
							OpenSelectedPatients(g);
						}
					}
				}
			}
		}

		//This is called when double clicking a cell.
		//It uses the supporting information corresponding to the hidden column of the cell to display the pertinant record
		private void ViewLinkDetail(UltraGridCell ugCell)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// The link value is the second part of the companion "_HIDDEN" column, split on
				// the same separator that ugd_InitializeRow uses.
				string colSupportingInfo = iCareUtilities.UGCToStr(ugCell.Row, ugCell.Column.Key + "_HIDDEN");
				string[] supportingInfo = colSupportingInfo.Split('\x1A');
				string linkvalue = string.Empty;
				if (supportingInfo.GetUpperBound(0) > 0) linkvalue = supportingInfo[1];

				string command = "";
				string param = "";
				string title = "";
				string reportText = "";

				if (linkvalue != string.Empty)
				{
					// A value containing ':' is requested as a link record; any other value is
					// requested as a visit record. Each request is sent as the command name, a
					// caret and the value.
					if (linkvalue.Contains(":"))
					{
						command = "BQI GET LINK RECORD^" + linkvalue;
						title = this.Text + " - Detail";
					}
					else
					{
						command = "BQI GET VISIT RECORD^" + linkvalue;
						title = this.Text + " - Visit Detail";
					}

					DataTable dtResults = iCareDocumentManager.Current.RPMSDataTable(command, "tmp_Item");
					// Only REPORT_TEXT from the first result row is shown.
					reportText = iCareUtilities.RowToValStr(dtResults.Rows[0], "REPORT_TEXT");
				}
				else
				{
					// With an empty link value the method shows a message and returns before any
					// dialog opens.
					MessageBox.Show(this, "There is no detail to display for this item.", "RPMS iCare");
					return;
				}

				// The detail text opens in a modal DTextView owned by this form.
				DTextView x = new DTextView(title, reportText, false);
				x.ShowDialog(this);
			}
			finally
			{
			}
		}

		#endregion

		//UltraWinGrid Events Set II

		//ugd = UltraGridDefault, not to be confused with ultra GridDemographic
		private void ugd_UpdateStatusBar(object sender)
		{
			// This recomputes the row counts shown in the panel's status bar for the given grid.
			UltraGrid ug = (UltraGrid)sender;
			iCareUtilities.UpdateStatusBarRowCounts(ug, this.ustsPanelView);
		}
	}
}
