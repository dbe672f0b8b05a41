using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
	/// <summary>Add or Edit the Visit Wizard Request</summary>
	/// <created>10/30/2007</created>
	public partial class DPccEdit : Form
	{
		#region Details on dynamic creation of Controls to be placed on the panel

		/// <summary>Creates a Label Lookup type control</summary>
		/// <returns><see cref="LabelLookup"/></returns>
		private LabelLookup CreateLabelLookup(int iTabIndex, DataRow drVFile)
		{
			// Builds a lookup control for one field row plus a matching grid drop-down, so the
			// grid shows the chosen item's text rather than its code.
			string							strName;
			string							strDefault;
			string							strColumn;
			string							strTable;
			string							strTableScreen;

			string							strDisp;
			string							strDefaultDisp;
			DataTable						dt;
			DataRow							dr;
			string							strTemp;
			LabelLookup						llControl;
			UltraDropDown					uddDrop;
			DataTable						dtDrop;
			DataRow							drNone;

			llControl = null;

			strName = iCareUtilities.RowToValStr(drVFile, "CODE");
			strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
			strColumn = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");
			strTable = iCareUtilities.RowToValStr(drVFile, "TABLE");
			strTableScreen = iCareUtilities.RowToValStr(drVFile, "TABLE_SCREEN");

			// location-of-care has special sort order to help user at select l-o-c
			llControl = new LabelLookup(errorProvider1, ReplaceTokenValues);
			llControl.Name = strName;
			llControl.TabIndex = iTabIndex;
			llControl.Tag = drVFile;
			llControl.Anchor = AnchorStyles.Left;
			llControl.TableName = strTable;
			llControl.TableScreen = strTableScreen;
			// Only the location field gets this sort order. Every other lookup keeps the control's
			// default order.
			if (strName == "APCDLOC")
				llControl.LookupColSortOrder = new string[] { "NAME", "AREA", "SERVICE_UNIT" };

			uddDrop = new UltraDropDown();
			uddDrop.Name = "udd" + iCareUtilities.RowToValStr((DataRow)llControl.Tag, "CODE");
			dtDrop = new DataTable(uddDrop.Name);
			dtDrop.Columns.Add("CHOICE_CODE");
			dtDrop.Columns.Add("CHOICE_TEXT");
			// The drop-down always starts with a single "{none}" row whose code is null, so an
			// empty value still has display text in the grid.
			drNone = dtDrop.NewRow();
			drNone.Table.Columns["CHOICE_CODE"].AllowDBNull = true;
			drNone["CHOICE_CODE"] = null;
			drNone["CHOICE_TEXT"] = "{none}";
			dtDrop.Rows.Add(drNone);
			uddDrop.DataSource = dtDrop.DefaultView;
			uddDrop.ValueMember = "CHOICE_CODE";
			uddDrop.DisplayMember = "CHOICE_TEXT";
			// The grid column must exist before its value list and style can be set, and it is
			// looked up by the field's internal column name.
			ugdPCC.Refresh();
			ugdPCC.Rows.Band.Columns[iCareUtilities.RowToValStr((DataRow) llControl.Tag, "INTERNAL_COLUMN")].ValueList = uddDrop;
			ugdPCC.Rows.Band.Columns[iCareUtilities.RowToValStr((DataRow) llControl.Tag, "INTERNAL_COLUMN")].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;

			llControl.Value_Edited += new LabelLookupValueEditedEventHandler(OnLabelLookup_Value_Edited);
			llControl.Validating += new CancelEventHandler(OnLabelLookup_Validating);

			llControl.ValueMember = "CHOICE_CODE";
			llControl.DisplayMember = "CHOICE_TEXT";

			llControl.LookupMember = "KeyVal";
			llControl.DataSource = dtDrop;

			// A default is shown only after the backend confirms it. If the lookup fails, the
			// default becomes null and the control is left empty.
			if (strDefault != string.Empty)
			{
				try
				{
					// If token replacement throws an ArgumentException, the message is kept and
					// the raw default text is still used for the lookup.
					strDefault = ReplaceTokenValues(strDefault);
				}
				catch (ArgumentException eArg)
				{
					strTemp = eArg.Message;
				}

				// This table number is resolved from the cached "Locations" global table rather
				// than by a server lookup. Rows.Find needs that table to have a primary key.
				if (strTable == "9999999.06")
				{
					// If RPMS locations, use external call instead of InputTransform
					dt = iCareUtilities.RPMSGetGlobalTable("Locations", false);
					strDisp = strDefault;
					dr = dt.Rows.Find(strDisp);
					if (dr != null)
					{
						strDefaultDisp = iCareUtilities.RowToValStr(dr, "Column1");
						llControl.AddListItem(strDisp, strDefaultDisp);
					}
					else
						strDefault = null;
				}
				else
				{
					// bqi vfile table lookup^table_file_number^lookup_code^table_screen
					strTemp = "BQI VFILE TABLE LOOKUP^" + strTable + "^'" + strDefault + "^" + strTableScreen;
					// Exactly one match is needed. Zero or several matches drop the default, so an
					// ambiguous code is never picked.
					dt = DocManager.RPMSDataTable(strTemp, "tmp_Lookup");
					if (dt.Rows.Count == 1)
					{
						strDefaultDisp = iCareUtilities.RowToValStr(dt.Rows[0], dt.Columns[1].ColumnName);
						llControl.AddListItem(strDefault, strDefaultDisp);
					}
					else
						strDefault = null;
				}

				// This is set before the binding is added, so the bound column's current value can
				// replace it once binding starts.
				llControl.KeyValue = strDefault;
			}
			llControl.Refresh();
			llControl.DataBindings.Add("KeyValue", bsPCC, strColumn);
			return llControl;
		}

		/// <summary>
		/// Only strName, the SIZE width and the DEFAULT value are used. The upper, lower, default
		/// and required arguments are not read in this method.
		/// </summary>
		private UltraDateTimeEditor CreateUltraDateTimeEditor(int iTabIndex, DateTime dtmUpper, DateTime dtmLower, DateTime dtmDefault, bool bRequired, DataRow drVFile)
		{
			string strName;
			string strDefault;
			string strColumn;

			strName = iCareUtilities.RowToValStr(drVFile, "CODE");
			strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
			strColumn = iCareUtilities.RowToValStr(drVFile, "INTERNAL_COLUMN");

			UltraDateTimeEditor c = new UltraDateTimeEditor();
			c.Name = strName;
			c.NullText = "(none)";
			int iSize = iCareUtilities.RowToValInt(drVFile, "SIZE");
			if (iSize > 0)
			{
				// The extra 20 px leaves room for the drop-down button. For example, SIZE 100
				// gives a 120 x 25 editor, and no SIZE gives 150 x 25.
				c.Size = new Size(iSize + 20, 25);
			}
			else
			{
				c.Size = new Size(150, 25);
			}

			c.TabIndex = iTabIndex;
			c.Value = null;
			c.Tag = drVFile;
			// USERMOD is added to the shared field table only once, because adding the same column
			// name twice would throw.
			if (!((DataRow)c.Tag).Table.Columns.Contains("USERMOD")) ((DataRow)c.Tag).Table.Columns.Add("USERMOD");
			// Only set Date Mask.  Code will determine to strip Time off for visit tables for non _DATETIME fields at save to RPMS
			if (strName.Contains("DATETIME"))
			{
				c.MaskInput = "{date} {time}";
			}
			else
			{
				c.MaskInput = "{date}";
			}
			c.Anchor = AnchorStyles.Left;
			// Nulls are formatted so an empty date binds as null and shows NullText. The default
			// is applied after binding, so it reaches the current row.
			c.DataBindings.Add("Value", bsPCC, strColumn, true);
			if (iCareUtilities.RowToValStr((DataRow)c.Tag, "DEFAULT") != "")
			{
				SetControlValue(c, ReplaceTokenValues(iCareUtilities.RowToValStr((DataRow)c.Tag, "DEFAULT")));
			}
			c.TextChanged += new EventHandler(OnDateTimeEditor_TextChanged);
			c.Validating += new CancelEventHandler(OnDateTimeEditor_Validating);
			c.Validated += new EventHandler(OnDateTimeEditor_Validated);
			return c;
		}

		#endregion

		/// <summary>Method to validate the grid input from user.  When successful grid row is marked as "VALIDATED"auto-moves the objects to next row when pressed "VALIDATED").</summary>
		/// <returns><see cref="bool"/></returns>
		private bool ApplyFormToGrid()
		{
			// don't move to next row if validating child info are not valid
			if (!this.ValidateChildren()) return false;

			// needed to commit pending data bound control info
			bsPCC.EndEdit();

			// From here the row counts as pending: VALIDATED is "Y" and MODIFIED is cleared, so
			// close prompts treat it as ready to send.
			DataRowView dr = (DataRowView)bsPCC.Current;
			DataRow drData = dr.Row;
			drData["VALIDATED"] = "Y";
			drData["MODIFIED"] = "";
			UpdateEditWindowButtons();

			// Used to track user changes to initial starting data.
			m_dtLastApplied = drData.Table.Clone();
			m_dtLastApplied.Clear();
			m_dtLastApplied.ImportRow(drData);

			ugdPCC.Refresh();
			return true;
		}

		/// <summary>Marks the current item as modified and will be used to detect modified entries when grid is closed or when 'SAVE' is used</summary>
		private void MarkCurrentModified()
		{
			// With no current item the position is -1, and there is nothing to mark.
			if (bsPCC.Position > -1)
			{
				DataRowView dr = (DataRowView)bsPCC.Current;
				DataRow drData = dr.Row;
				// List-change events are muted so setting the flag does not make the grid re-bind
				// and jump position.
				bsPCC.RaiseListChangedEvents = false;
				drData["MODIFIED"] = "Y";
				bsPCC.RaiseListChangedEvents = true;
				UpdateEditWindowButtons();
			}
		}

		private void UpdateEditWindowButtons()
		{
			if (bsPCC.Position < 0) return;
			DataRowView dr = (DataRowView)bsPCC.Current;
			string strVal = iCareUtilities.RowToValStr(dr.Row, "VALIDATED");
			string strMod = iCareUtilities.RowToValStr(dr.Row, "MODIFIED");
			// A row that is already validated can only be re-applied, so the button reads "Apply
			// Changes" and is widened to fit the label.
			if (strVal == "Y")
			{
				ubtnApply.Text = "Apply Changes";
				ubtnApply.Width = 110;
			}
			else
			{
				ubtnApply.Text = "Add";
				ubtnApply.Width = 65;
			}
			// modified and un-validated records will ask "ADD?/Cancel/No" when moving off record
			// modified but validated records will ask "SAVE?/Cancel/No" when moving off of record
			if (strMod == "Y")
			{
				ubtnApply.Enabled = true;
			}
			else
			{
				ubtnApply.Enabled = false;
			}
		}


		/// <summary>Clears all passed field values, calls ClearControlValue</summary>
		/// <param name="strClearFields">string</param>
		private void ClearFields(string strClearFields)
		{
			string[] arrFieldsToClear;
			Control ctrl;

			// Field names are separated by ';'. Names with no matching control on the panel are
			// skipped silently.
			arrFieldsToClear = strClearFields.Split(';');
			foreach (string strField in arrFieldsToClear)
			{
				ctrl = tblpPCCPanel.Controls[strField];
				if (ctrl != null)
				{
					ClearControlValue(ctrl);
				}
			}
		}

		#region Save methods

		/// <summary>Method used to save when user clicks 'OK' on PCC windows.</summary>
		/// <param name="bConfPrompt">bool</param>
		/// <returns><see cref="bool"/></returns>
		private bool Save(bool bConfPrompt)
		{
			int iGridRows;
			UltraGridRow ugr;
			bool bResult;
			int iRow;
			DataRowView dr;
			DataRowView drdel;
			bool bSaving = false;

			try
			{
				iGridRows = 0;
				// Only rows marked VALIDATED count. Rows that are just modified are never sent
				// from here.
				foreach (UltraGridRow currUgr in ugdPCC.Rows)
				{
					if (iCareUtilities.UGCToStr(currUgr, "VALIDATED") == "Y") iGridRows++;
				}
				// Check for # grid/bind max rows.  If zero, then tell user there's nothing to Save
				if (iGridRows == 0)
				{
					MessageBox.Show("There are no pending event records to save to PCC.");
					return false;
				}
				// Show confirmation dialog message to user
				if (bConfPrompt)
				{
					if (MessageBox.Show("This Event data will be saved to the patient's PCC visit file.\n\nDo you want to continue?",
							"Confirm save to PCC",
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question)
						== DialogResult.No)
					{
						return false;
					}

				}
				// Layout and binding stay suspended while rows are removed, so the grid does not
				// redraw for each one. The finally block resumes them on every path.
				bSaving = true;
				this.SuspendLayout();
				bsPCC.SuspendBinding();
				tblpPCCPanel.SuspendLayout();
				ugdPCC.SuspendLayout();
				bResult = true;

				dmb = new DMsgBox("Saving records to RPMS.. ", "Save PCC records to RPMS");
				dmb.Show();
				dmb.Update();

				// Iterate the grid for each validated record to RPMS and remove from grid when successful.
				for (iRow = ugdPCC.Rows.Count - 1; iRow >= 0; iRow--)
				{
					ugr = ugdPCC.Rows[iRow];

					if (iCareUtilities.UGCToStr(ugr, "VALIDATED") != "Y") continue;
					// A failed row stays in the grid, but the loop goes on to the others. One
					// failure makes the result false without stopping the rest.
					if (SaveRowToRPMS(ugr, true))
					{
						dr = (DataRowView)ugr.ListObject;
						RemoveCurrentwithCheck(dr); // remove the row in ugd and all linked DataSource records in memory
						dmb.Text = "Saving records to RPMS.. (" + (ugdPCC.Rows.Count - iRow) + "//" + ugdPCC.Rows.GetFilteredInNonGroupByRows().Length + ")";
						dmb.Update();
					}
					else
					{
						bResult = false;
					}
				}
				// Remove any remaining (un-validated) or blank records in the binding dataset, just need one record.
				// Setting RaiseListChangedEvents "false" on bindingSource causes a bug where the ugd grid will NOT display the row and just have 1 row in the Grid.

				if (bResult)
				{
					// Remove any added record in case something not stated.
					for (iRow = bsPCC.List.Count - 1; iRow >= 1; iRow--)
					{
						drdel = (DataRowView)bsPCC.List[iRow];
						bsPCC.Remove(drdel);
					}
				}
				return bResult;
			}
			finally
			{
				if (dmb != null && !dmb.Disposing)
				{
					dmb.Dispose();
				}
				this.ResumeLayout();
				bsPCC.ResumeBinding();
				tblpPCCPanel.ResumeLayout();
				ugdPCC.ResumeLayout();
				// un-mark all the modified - remove errors markings
				bsPCC.RaiseListChangedEvents = false;
				if (bSaving)
				foreach (DataRowView drClear in bsPCC.List)
				{
					drClear["MODIFIED"] = "";
				}
				bsPCC.RaiseListChangedEvents = true;

			}

		}

		/// <summary>Method to save each row to RPMS and be called by <see cref="Save(bool)"/></summary>
		/// <param name="ugr">UltraGridRow</param>
		/// <param name="bMore">bool</param>
		/// <returns><see cref="bool"/></returns>
		private bool SaveRowToRPMS(UltraGridRow ugr, bool bMore)
		{
			bool bResult = false;
			string strCommand = string.Empty;
			string strVisitParms = string.Empty;
			string strColumn = string.Empty;
			string strCode = string.Empty;
			string strCodeType = string.Empty;
			string strValue = string.Empty;

			// Build the RPMS command line.  Use new "FENRAZO ADD NEW VFILE ENTRY" Fileman API to create a new visit and VFILE event
			strCommand += "FENRAZO ADD NEW VFILE ENTRY";
			strCommand += "^" + iCareUtilities.UGCToStr(ugr, "DFN");
			strCommand += "^" + iCareUtilities.RowToValStr(m_dsPCCEdit.Tables["Event Params"].Rows[0], "VFILE_NUMBER");
			strCommand += "^";
			if (bMore) strCommand += "Y"; else strCommand += "N";
			foreach (DataRow drVisit in m_dsPCCEdit.Tables["Visit Params"].Rows)
			{
				strColumn = iCareUtilities.RowToValStr(drVisit, "INTERNAL_COLUMN");
				strCode = iCareUtilities.RowToValStr(drVisit, "CODE");
				strCodeType = iCareUtilities.RowToValStr(drVisit, "CODE_TYPE");
				// CODE_TYPE "D" marks a date field. Other types are sent as the grid cell's string
				// value.
				if (strCodeType != "D")
				{
					strValue = iCareUtilities.UGCToStr(ugr, strColumn);
					// ApcLoc will be -1 (empty on field since we are using -1 for Sorting.  Since -1 is a valid ien number, send as empty to API)
					if (strCode == "APCDLOC" && strValue == "-1") strValue = string.Empty;
				}
				else
				{
					// data is a date control, STRIP OFF TIME COMPONENT for visit fields unless datetime meant to be a datetime
					if (strCode.Contains("DATETIME"))
					{
						strValue = iCareUtilities.UGCToDT(ugr, strColumn).ToString(iCareUtilities.DateTimeDispFormat());
					}
					else
					{
						strValue = iCareUtilities.UGCToDT(ugr, strColumn).ToString(iCareUtilities.DateDispFormat());
					}
				}
				// append this value pair to the visit parameters.  For-loop goes repeatedly appending
				strVisitParms += strVisitParms == string.Empty ? string.Empty : ((char)28).ToString();
				strVisitParms += strCode + "=" + strValue;
			}
			strCommand += "^" + strVisitParms;

			// Now append the event parameters in same way as above
			strVisitParms = string.Empty;
			foreach (DataRow drEvent in m_dsPCCEdit.Tables["Event Params"].Rows)
			{
				// Event fields with an empty ACTION are left out of the command entirely.
				if (iCareUtilities.RowToValStr(drEvent, "ACTION") != string.Empty)
				{
					strColumn = iCareUtilities.RowToValStr(drEvent, "INTERNAL_COLUMN");
					strCode = iCareUtilities.RowToValStr(drEvent, "CODE");

					// The column's data type decides date handling here, whereas the visit loop
					// uses CODE_TYPE.
					if (ugr.Band.Columns[strColumn].DataType == typeof(DateTime))
					{
						// data is a date control, STRIP OFF TIME COMPONENT for visit fields unless datetime meant to be a datetime
						if (strCode.Contains("DATETIME"))
						{
							strValue = iCareUtilities.UGCToDT(ugr, strColumn).ToString(iCareUtilities.DateTimeDispFormat());
						}
						else
						{
							strValue = iCareUtilities.UGCToDT(ugr, strColumn).ToString(iCareUtilities.DateDispFormat());
						}

					}
					else
					{
						strValue = iCareUtilities.UGCToStr(ugr, strColumn);
					}
					strVisitParms += strVisitParms == string.Empty ? string.Empty : ((char)28).ToString();
					strVisitParms += strCode + "=" + strValue;
				}
			}
			strCommand += "^" + strVisitParms;

			DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(strCommand, "tmp_Result");
			if (dtResult.Rows.Count > 0)
			{
				DataRow drResult = dtResult.Rows[0];

				// Only a RESULT of exactly "1" counts as success. An empty result table returns
				// false with no message.
				if (iCareUtilities.RowToValStr(drResult, "RESULT") != "1")
				{
					MessageBox.Show(this, "Unable to save the record successfully to RPMS.", "", MessageBoxButtons.OK);
				}
				else
				{
					bResult = true;
					// This records that at least one entry reached the backend during this
					// session.
					m_bAddDuringSession = true;
				}
			}
			return bResult;
		}

		#endregion

		/// <summary>User has some changes in Add mode, ask to add to pending list?  True == 'YES'</summary>
		/// <returns><see cref="bool"/></returns>
		private bool? UncommittedDataExists()
		{
			bool bVal = false;
			foreach (DataRow currRow in m_dsPCCEdit.Tables["PCCData"].Rows)
			{
				// Only rows that were changed but never added are counted. Pending rows are
				// handled by UnSavedDataExists.
				if (iCareUtilities.RowToValStr(currRow, "VALIDATED") != "Y" && iCareUtilities.RowToValStr(currRow, "MODIFIED") == "Y")
				{
					bVal = true;
					break;
				}
			}
			if (!bVal) return false;

			DialogResult dlgResult =
				MessageBox.Show("You have started to add PCC event data.\n\n" +
					"Do you want to Add to the Pending Events list?",
					"Add to Pending?",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);
			if (dlgResult == DialogResult.Yes)
			{
				if (ApplyFormToGrid())
					return false;
				else
					return null;
			}
			else if (dlgResult == DialogResult.No)
				return false;
			else
				return null;
		}

		/// <summary>User has some saved but un-Committed pending records, ask to Save to PCC?  True == 'YES'</summary>
		/// <returns><see cref="bool"/></returns>
		private bool? UnSavedDataExists()
		{
			bool bVal = false;
			foreach (DataRow currRow in m_dsPCCEdit.Tables["PCCData"].Rows)
			{
				if (iCareUtilities.RowToValStr(currRow, "VALIDATED") == "Y")
				{
					bVal = true;
					break;
				}
			}
			if (!bVal) return false;

			DialogResult dlgResult =
				MessageBox.Show("You have Pending event data entered.\n\n" +
					"Do you want to save to PCC now?",
					"Save to PCC?",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);
			if (dlgResult == DialogResult.Yes)
			{
				if (Save(false))
					return false;
				else
					return null;
			}
			else if (dlgResult == DialogResult.No)
				return false;
			else
				return null;
		}

		/// <summary>Method Sets controls passed by strValue</summary>
		/// <param name="ctrl">Control</param>
		/// <param name="strValue">string</param>
		private void SetControlValue(Control ctrl, string strValue)
		{
			// The control type is inferred from CODE_TYPE, so a control of a different type would
			// fail the cast. Lookup controls under "T" are skipped, because they set their value
			// through KeyValue.
			switch (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE_TYPE"))
			{
				case "X":
				case "N":
				case "W":
					((TextBox)ctrl).Text = strValue;
					break;
				case "C":
					((ComboBox)ctrl).SelectedValue = strValue;
					break;
				case "T":
					if (ctrl.GetType() != typeof(LabelLookup))
						((ComboBox)ctrl).SelectedValue = strValue;
					break;
				case "D":
					DateTime dtmTemp;
					// Quotes are stripped before parsing. Text that does not parse leaves the
					// editor value unchanged.
					strValue = strValue.Replace("\"", "");
					if (DateTime.TryParse(strValue, out dtmTemp))
					{
						((UltraDateTimeEditor)ctrl).DateTime = dtmTemp;
					};
					break;
				default:
					break;
			}
		}


		/// <summary>Method to clear ComboBox items</summary>
		/// <param name="cboClear">ComboBox</param>
		private void ClearComboBoxItems(ComboBox cboClear)
		{
			// The data source is expected to be a DataView or a DataTable. Either way, the
			// underlying table is emptied.
			DataTable dtClear = null;
			object oData = cboClear.DataSource;

			if (oData.GetType() == typeof(DataView))
			{
				dtClear = ((DataView)oData).Table;
			}
			else if (oData.GetType() == typeof(DataTable))
			{
				dtClear = (DataTable)oData;
			}
			dtClear.Clear();

			// One blank placeholder row is put back. Table-lookup lists key on IEN/Column1, while
			// choice lists key on CHOICE_CODE/CHOICE_TEXT.
			DataRow drNone = dtClear.NewRow();
			if (drNone.Table.Columns.Contains("Column1"))
			{
				drNone["Column1"] = string.Empty;
				drNone.Table.Columns["IEN"].AllowDBNull = true;
				drNone["IEN"] = DBNull.Value;
			}
			else
			{
				drNone["CHOICE_TEXT"] = string.Empty;
				drNone.Table.Columns["CHOICE_CODE"].AllowDBNull = true;
				drNone["CHOICE_CODE"] = DBNull.Value;
			}
			if (drNone.Table.Columns.Contains("PROVIDER"))
			{
				drNone["PROVIDER"] = "P"; // This will denote "ALL Providers"
			}
			dtClear.Rows.Add(drNone);
		}

		/// <summary>Method gets the current record value in the datasource from local memory for given 'strFieldKey'.  Local memory Datasource will be passed back to iCARE API as raw results.  Used in Procedure/Rule & Function processing.</summary>
		/// <param name="strFieldKey">string</param>
		/// <returns><see cref="string"/></returns>
		private string GetHiddenFieldValue(string strFieldKey)
		{
			// To set manually the values for a table field.
			// Only the fields defined in the table can be used on the
			// current entry.
			DataRow drData;
			// This reads the current binding row. It returns null for an unknown column, which
			// callers can tell apart from an empty value.
			drData = ((DataRowView)bsPCC.Current).Row;
			if (drData.Table.Columns.Contains(strFieldKey))
			{
				return iCareUtilities.RowToValStr(drData, strFieldKey);
			}
			else
			{
				return null;
			}
		}

		/// <summary>Used in Procedure/Rule & Function processing.  This method sets the current record value in local memory for given 'strFieldKey'.  Local memory Datasource will be passed back to iCARE API as raw results.</summary>
		/// <param name="strFieldKey">string</param>
		/// <param name="strValue">string</param>
		private void SetHiddenFieldValue(string strFieldKey, string strValue)
		{
			// To set manually the values for a table field.
			// Only the fields defined in the table can be used on the
			// current entry.
			DataRow drData;
			drData = ((DataRowView)bsPCC.Current).Row;
			if (drData.Table.Columns.Contains(strFieldKey))
			{
				DataColumn dc = drData.Table.Columns[strFieldKey];
				// Trigger results come back as text and are converted to the column type. If the
				// text cannot be parsed, an ArgumentException is thrown with parameter name
				// "PARMS". Columns of other types are left unchanged.
				if (dc.DataType == System.Type.GetType("System.String"))
				{
					drData[strFieldKey] = strValue;
				}
				else if (dc.DataType == System.Type.GetType("System.DateTime"))
				{
					DateTime dtmTemp;
					if (DateTime.TryParse(strValue, out dtmTemp))
					{
						drData[strFieldKey] = dtmTemp;
					}
					else
					{
						throw new System.ArgumentException("Invalid DateTime trigger result value for field: "
							+ strFieldKey, "PARMS");
					}
				}
				else if (dc.DataType == System.Type.GetType("System.Int32"))
				{
					int iTemp;
					if (int.TryParse(strValue, out iTemp))
					{
						drData[strFieldKey] = iTemp;
					}
					else
					{
						throw new System.ArgumentException("Invalid integer trigger result value for field: "
							+ strFieldKey, "PARMS");
					}
				}
				else if (dc.DataType == System.Type.GetType("System.Double"))
				{
					double dblTemp;
					if (double.TryParse(strValue, out dblTemp))
					{
						drData[strFieldKey] = dblTemp;
					}
					else
					{
						throw new System.ArgumentException("Invalid numeric (double) trigger result value for field: "
							+ strFieldKey, "PARMS");
					}
				}
			}
		}

		/// <summary>Returns an internal value for a control.</summary>
		/// <param name="ctrl">Control</param>
		/// <returns><see cref="string"/></returns>
		private string GetControlValue(Control ctrl)
		{
			// Each branch returns the stored code, not the display text. Dates use the same
			// formats that are sent to the backend.
			switch (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE_TYPE"))
			{
				case "X":
				case "N":
				case "W":
					return ((TextBox)ctrl).Text;
				case "C":
					if (((ComboBox)ctrl).SelectedValue != null)
					{
						return ((ComboBox)ctrl).SelectedValue.ToString();
					}
					break;
				case "T":
					if (ctrl.GetType() == typeof(LabelLookup))
					{
						if (((LabelLookup)ctrl).KeyValue != null)
						{
							return ((LabelLookup)ctrl).KeyValue;
						}
						else
						{
							return string.Empty;
						}
					}
					else if (ctrl.GetType() == typeof(ComboBox))
					{
						if (((ComboBox)ctrl).SelectedValue == null)
						{
							return string.Empty;
						}

						if (((ComboBox)ctrl).SelectedValue.ToString() != null)
						{
							return ((ComboBox)ctrl).SelectedValue.ToString();
						}
						else
						{
							return string.Empty;
						}
					}
					else
					{
						return string.Empty;
					}
				case "D":
					// A null editor value gives an empty string rather than a default date.
					if (((UltraDateTimeEditor)ctrl).Value != null)
					{
						if (iCareUtilities.RowToValStr((DataRow)ctrl.Tag, "CODE").Contains("DATETIME"))
						{
							return ((UltraDateTimeEditor)ctrl).DateTime.ToString(iCareUtilities.DateTimeDispFormat());
						}
						else
						{
							return ((UltraDateTimeEditor)ctrl).DateTime.ToString(iCareUtilities.DateDispFormat());
						}
					}
					else
					{
						return string.Empty;
					}
				default:
					return string.Empty;
			}
			return string.Empty;
		}

		/// <summary>Method updates the columns of the grid and sets other properties including Caption, Width, VisiblePosition</summary>
		/// <param name="dr">DataRow</param>
		/// <param name="iColumnPos">int</param>
		/// <returns><see cref="int"/></returns>
		private int UpdateColumn(DataRow dr, int iColumnPos)
		{
			Control[] ctrList;
			ComboBox cb;
			UltraDropDown dd;
			DataTable dtCopy;
			DataTable dtTemp;

			string strFieldName = iCareUtilities.RowToValStr(dr, "INTERNAL_COLUMN");
			UltraGridColumn ugc = ugdPCC.Rows.Band.Columns[strFieldName];
			if (iCareUtilities.RowToValStr(dr, "COL_TYPE_PEND") == "S")
			{
				switch (iCareUtilities.RowToValStr(dr, "CODE_TYPE"))
				{
					case "C":
						dd = new UltraDropDown();
						dd.Name = "udd" + iCareUtilities.RowToValStr(dr, "CODE");
						ctrList = tblpPCCPanel.Controls.Find(iCareUtilities.RowToValStr(dr, "CODE"), true);
						if (ctrList.Length == 0) return 0;
						cb = (ComboBox)ctrList[0];
						dtTemp = ((DataView)cb.DataSource).Table;
						// The grid drop-down gets its own copy of the choice list, so the grid and
						// the panel combo do not share a table.
						dtCopy = new DataTable();
						dtCopy = dtTemp.Copy();
						dd.DataSource = dtCopy.DefaultView;
						dd.ValueMember = "CHOICE_CODE";
						dd.DisplayMember = "CHOICE_TEXT";
						ugdPCC.Rows.Band.Columns[strFieldName].ValueList = dd;
						ugdPCC.Rows.Band.Columns[strFieldName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
						break;
					case "D":
						if (iCareUtilities.RowToValStr(dr, "CODE").Contains("DATETIME"))
						{
							ugc.Format = iCareUtilities.DateTimeDispFormat();
						}
						else
						{
							ugc.Format = iCareUtilities.DateDispFormat();
						}
						break;
					case "X":
						break;
					case "T":
						if (iCareUtilities.RowToValStr(dr, "TABLE_LOOKUP") == "Y")
						{
							dd = new UltraDropDown();
							dd.Name = "udd" + iCareUtilities.RowToValStr(dr, "CODE");
							ctrList = tblpPCCPanel.Controls.Find(iCareUtilities.RowToValStr(dr, "CODE"), true);
							if (ctrList.Length == 0) break;
							cb = (ComboBox)ctrList[0];
							dtTemp = ((DataView)cb.DataSource).Table;
							dtCopy = dtTemp.Clone();
							// IEN is allowed to be null on the copy, so the blank placeholder row
							// can be imported.
							dtCopy.Columns["IEN"].AllowDBNull = true;
							foreach (DataRow drClone in dtTemp.Rows)
							{
								dtCopy.ImportRow(drClone);
							}
							dd.DataSource = dtCopy.DefaultView;
							dd.ValueMember = "IEN";
							dd.DisplayMember = "Column1";
							ugdPCC.Rows.Band.Columns[strFieldName].ValueList = dd;
							ugdPCC.Rows.Band.Columns[strFieldName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
						}
						break;
					case "N":
						break;
					case "W":
						break;
					default:
						break;
				}
				ugc.Header.Caption = iCareUtilities.RowToValStr(dr, "DISPLAY_COLUMN");
				if (iCareUtilities.RowToValStr(dr, "ALT_DISPLAY").Length > 0) ugc.Header.Caption = iCareUtilities.RowToValStr(dr, "ALT_DISPLAY");
				// The position is post-incremented: this column takes iColumnPos, and the caller
				// receives iColumnPos + 1.
				ugc.Header.VisiblePosition = iColumnPos++;
				if (iCareUtilities.RowToValInt(dr, "SIZE") > 0)
				{
					ugc.Width = iCareUtilities.RowToValInt(dr, "SIZE");
				}
				else
				{
					ugc.Width = 90;
				}
			}
			else
			{
				ugc.Hidden = true;
			}
			return iColumnPos;
		}
	}
}
