/*
 * Edits the visit, panel and sharing criteria of a panel definition and manages its preview grid,
 * all as event handlers on one form. Date, timeframe and qualifier handlers turn the
 * number-of-visits and clinic-stop controls on or off, and validate counts with error icons.
 * Lookup data such as Users, ClinicStops and Panels is fetched once and cached as tables in
 * m_dsPanelDef, and the selection tables are rebuilt from what the pick dialogs return. Most edits
 * call panelIsDefDirty or panelIsShareListDirty. Grid events compare the PatientList layout's
 * column and sort order before and after an update and flag the layout dirty when they differ.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinPrintPreviewDialog;


namespace GalvoZa.iCare
{
	public partial class DPanelDef : System.Windows.Forms.Form
	{
		#region VISIT CALCULATED CRITERION EVENTS ***Must Haves***

        //Handles the validation of the dates / enables the drop-down list for Number of Visits Qualifier / enables the text box for number of visits criterion / enables the Stop Codes reference / enables the stop codes list box
        private void udtVisitDtTo2_Leave(object sender, EventArgs e)
        {
            DateTime dtTo;
            // Each branch below normalises the date pair so that both ends are set when either is.
            // If only From is set, To is copied from it. If only To is set, it is first capped at
            // today and then copied into From. The visit-count and clinic-stop controls are
            // enabled whenever a date exists.
            if (udtVisitDtFrom2.Value != null)
            {
                if (udtVisitDtTo2.Value == null)
                {
                    dtTo = Convert.ToDateTime(udtVisitDtTo2.Value);
                    udtVisitDtTo2.Value = udtVisitDtFrom2.Value;
                }
                else
                {
                    dtTo = Convert.ToDateTime(udtVisitDtTo2.Value);
                    // A future end date is reset to today before the range check runs, so both
                    // message boxes cannot appear on the same leave.
                    if (dtTo > DateTime.Today)
                    {
                        MessageBox.Show(this, "Future dates cannot be entered here", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        udtVisitDtTo2.Value = Convert.ToDateTime(DateTime.Today);
                    }
                    else
                    {
                        DateTime dtFrom = Convert.ToDateTime(udtVisitDtFrom2.Value);
                        // An end date earlier than the start is pulled up to equal the start,
                        // which turns the range into a single day.
                        if (dtTo < dtFrom)
                        {
                            MessageBox.Show(this, "The visit end date cannot be before the start date.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            udtVisitDtTo2.Value = udtVisitDtFrom2.Value;
                        }
                    }
                }
                this.cboNumVisitsQual.Enabled = true;
                this.txtNumVisits2.Enabled = true;
                this.txtNumVisitsTo.Enabled = true;
                this.lstClinicCodes.Enabled = true;
                this.lstClinicCodes.BackColor = SystemColors.Window;
                this.ubtnClinicEdit.Enabled = true;
            }
            else
            {
                if (udtVisitDtTo2.Value != null)
                {
                    dtTo = Convert.ToDateTime(udtVisitDtTo2.Value);
                    if (dtTo > DateTime.Today)
                    {
                        MessageBox.Show(this, "Future dates cannot be entered here", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        udtVisitDtTo2.Value = Convert.ToDateTime(DateTime.Today);
                    }
                    udtVisitDtFrom2.Value = udtVisitDtTo2.Value;
                    this.cboNumVisitsQual.Enabled = true;
                    this.txtNumVisits2.Enabled = true;
                    this.txtNumVisitsTo.Enabled = true;
                    this.lstClinicCodes.Enabled = true;
                    this.lstClinicCodes.BackColor = SystemColors.Window;
                    this.ubtnClinicEdit.Enabled = true;
                }
                else
                {
                    // With neither date set, the dependent controls are disabled and any chosen
                    // clinic stops are dropped, so no stale stop selection outlives its date
                    // range.
                    this.cboNumVisitsQual.Enabled = false;
                    this.txtNumVisits2.Enabled = false;
                    this.txtNumVisitsTo.Enabled = false;
                    this.ubtnClinicEdit.Enabled = false;
                    this.lstClinicCodes.Enabled = false;
                    this.lstClinicCodes.BackColor = SystemColors.Control;
                    this.lstClinicCodes.ClearSelected();
                    // The table exists only after the clinic-stop dialog has been confirmed once,
                    // so the lookup avoids an exception on a fresh form.
                    if (!(m_dsPanelDef.Tables.IndexOf("SelectedClinicStops") == -1))
                        m_dsPanelDef.Tables["SelectedClinicStops"].Rows.Clear();
                }
            }
        }
        #endregion ============================================ VISIT CALCULATED CRITERION EVENTS ***Must Haves***

        private void cboVisitTmframe_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
            // Index 0 counts as "no timeframe" in the same way as having no selection at all. Any
            // later entry enables the visit-count and clinic-stop controls.
            if (cboVisitTmframe.SelectedIndex != -1 & cboVisitTmframe.SelectedIndex != 0) {
                this.cboNumVisitsQual.Enabled = true;
                this.txtNumVisits2.Enabled = true;
                this.txtNumVisitsTo.Enabled = true;
                this.lstClinicCodes.Enabled = true;
                this.lstClinicCodes.BackColor = SystemColors.Window;
                this.ubtnClinicEdit.Enabled = true;
            }
            else {
                this.cboNumVisitsQual.Enabled = false;
                this.txtNumVisits2.Enabled = false;
                this.txtNumVisitsTo.Enabled = false;
                this.ubtnClinicEdit.Enabled = false;
                this.lstClinicCodes.Enabled = false;
                this.lstClinicCodes.BackColor = SystemColors.Control;
                this.lstClinicCodes.ClearSelected();
                // Choosing no timeframe also clears the selected clinic stops, in the same way as
                // clearing both dates above.
                if (!(m_dsPanelDef.Tables.IndexOf("SelectedClinicStops") == -1)) m_dsPanelDef.Tables["SelectedClinicStops"].Rows.Clear();
            }

        }

        private void txtNumVisits2_TextChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        private void cboNumVisitsQual_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);

            // Only the two range qualifiers use the upper bound. For any other qualifier the To
            // box is hidden and emptied, so an old upper bound cannot be saved along with it.
            if (cboNumVisitsQual.SelectedItem != null && (cboNumVisitsQual.SelectedItem.ToString() == "in range (inclusive)" || cboNumVisitsQual.SelectedItem.ToString() == "out of range (exclusive)"))
            {
                lblNumVisitsTo.Visible = true;
                txtNumVisitsTo.Visible = true;
            }
            else
            {
                lblNumVisitsTo.Visible = false;
                txtNumVisitsTo.Text = "";
                txtNumVisitsTo.Visible = false;
            }

            // Index 0 is treated as no qualifier, so the count is cleared to keep a number from
            // standing without a comparison.
            if (cboNumVisitsQual.SelectedIndex == -1 || cboNumVisitsQual.SelectedIndex == 0)
            {
                txtNumVisits2.Text = "";
            }
        }

        private void cboNumVisitsQual_Leave(object sender, EventArgs e)
        {
            if (cboNumVisitsQual.SelectedIndex == -1 || cboNumVisitsQual.SelectedIndex == 0)
            {
                txtNumVisits2.Text = "";
                lblNumVisitsTo.Visible = false;
                txtNumVisitsTo.Text = "";
                txtNumVisitsTo.Visible = false;
            }
            // An empty qualifier while the panel still holds a NUMVIS filter means a saved
            // criterion was removed, so the definition is marked changed even though no selection
            // event may have fired.
            if (cboNumVisitsQual.Text == string.Empty && Panel.Filters["NUMVIS"] != null)
            {
                panelIsDefDirty(sender, e, true);
            }
        }

        private void txtNumVisits2_Leave(object sender, EventArgs e)
        {
            // Range checks are done only when the To box is shown, which means a range qualifier
            // is selected. A blank count is an error only when a real qualifier (index above 0) is
            // chosen.
            if (txtNumVisits2.Text != null && txtNumVisits2.Text != "")
            {
                if (txtNumVisitsTo.Visible == true)
                {
                    // The old To error is cleared first so that only the result of this check
                    // remains.
                    errDPanelDef.SetError(txtNumVisitsTo, string.Empty);
                    string fromValue = txtNumVisits2.Text;
                    // Non-numeric text or a value outside -32768..32767 is flagged as invalid.
                    Int16 from;
                    if (!Int16.TryParse(fromValue, out from))
                    {
                        errDPanelDef.SetError(txtNumVisits2, "Please enter a valid # of visits value.");
                        return;
                    }
                    // To defaults to From, so a blank upper bound becomes a one-value range. With
                    // From 5, a blank To becomes "5", and a To of 3 is raised to "5".
                    string toValue = fromValue;
                    Int16 to = from;
                    if (txtNumVisitsTo.Text != null && txtNumVisitsTo.Text != "")
                    {
                        toValue = txtNumVisitsTo.Text;
                        if (!Int16.TryParse(toValue, out to))
                            errDPanelDef.SetError(txtNumVisitsTo, "Please enter a valid # of visits value.");
                        else if (from > to) txtNumVisitsTo.Text = fromValue;
                    }
                    else txtNumVisitsTo.Text = fromValue;
                }
                // Reached after any path that did not return early, so a valid From drops its
                // error even if the To check just set one.
                errDPanelDef.SetError(txtNumVisits2, string.Empty);
            }
            else if (cboNumVisitsQual.SelectedIndex != -1 && cboNumVisitsQual.SelectedIndex != 0)
            {
                errDPanelDef.SetError(txtNumVisits2, "Please enter a valid # of visits value.");
            }
        }

        /// <summary>
        /// Unlike the From handler, a reversed range is not corrected here; it is only flagged.
        /// From 5 and To 3 shows the "enter lesser first" error.
        /// </summary>
        private void txtNumVisitsTo_Leave(object sender, EventArgs e)
        {
            string fromValue = txtNumVisits2.Text;
            string toValue = fromValue;
            if (txtNumVisitsTo.Text != null && txtNumVisitsTo.Text != "")
            {
                toValue = txtNumVisitsTo.Text;
                Int16 to;
                if (!Int16.TryParse(toValue, out to))
                {
                    errDPanelDef.SetError(txtNumVisitsTo, "Please enter a valid # of visits value.");
                    return;
                }
                Int16 from;
                // A From that is blank or not a number skips the order check, leaving only the To
                // value's own validation.
                if (txtNumVisits2.Text != null && txtNumVisits2.Text != "" && Int16.TryParse(fromValue, out from))
                {
                    if (from > to)
                    {
                        errDPanelDef.SetError(txtNumVisitsTo, "Invalid # of Visits Range:  Enter lesser # of visits first.");
                    }
                    else
                    {
                        errDPanelDef.SetError(txtNumVisitsTo, string.Empty);
                    }
                }
            }
            else
            {
                // An empty To is always an error here, because the To box is only shown for range
                // qualifiers that need both bounds.
                errDPanelDef.SetError(txtNumVisitsTo, "# of Visits To must be populated based on the selected # of Visits Qualifier.");
            }
        }

        private void txtNumVisitsTo_TextChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        private void cboVisitProvider2_Enter(object sender, EventArgs e)
        {
            // Binds the provider list on first focus as well as on drop-down, so that keyboard
            // entry also finds a populated list.
            if (cboVisitProvider2.DataSource == null) cboVisitProvider2_DropDown(sender, e);
        }

        private void cboVisitProvider2_DropDown(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The Users table is fetched once and cached in the form's data set. Later calls,
                // including the share-user list, reuse it.
                if (m_dsPanelDef.Tables.IndexOf("Users") == -1)
                {
                    m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Users", false).Copy());
                    m_dsPanelDef.Tables["Users"].DefaultView.Sort = "Column1";
                }
                    
                if (cboVisitProvider2.DataSource == null)
                {
					// Each combo gets its own copy with a blank row whose IEN is "0". The blank
					// name sorts first, so index 0 means "no provider".
					DataTable dtProv = m_dsPanelDef.Tables["Users"].Copy();
                    DataRow drBlank = dtProv.NewRow();
                    drBlank["Column1"] = "";
                    drBlank["IEN"] = "0";
                    dtProv.Rows.Add(drBlank);
                    dtProv.DefaultView.Sort = "Column1";
                    cboVisitProvider2.DataSource = dtProv.DefaultView;
                    cboVisitProvider2.DisplayMember = "Column1";
                    cboVisitProvider2.ValueMember = "IEN";
                    // Selecting the blank row right after binding keeps the combo from showing a
                    // real provider that was never chosen.
                    if (cboVisitProvider2.SelectedIndex == -1)
                        cboVisitProvider2.SelectedIndex = 0;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        private void cboVisitProvider2_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelIsDefDirty(sender, e, true);
        }

        private void cboVisitProvider2_Leave(object sender, EventArgs e)
        {
            // Clearing the provider text while a PROV filter is stored marks the definition
            // changed, in the same way as the visit-qualifier leave handler.
            if (cboVisitProvider2.Text == string.Empty && Panel.Filters["PROV"] != null)
            {
                panelIsDefDirty(sender, e, true);
            }
        }

        #region PANEL EVENTS

        /// <summary>
        /// Sends the IENs of the stops now listed to the pick dialog. On OK, it rebuilds
        /// SelectedClinicStops from the IDs returned and rebinds the list.
        /// </summary>
        private void ubtnClinicEdit_Click(object sender, EventArgs e)
        {
            string lstName = "";
            lstName = "ClinicStops";
            string[] StringArray = new string[lstClinicCodes.Items.Count];
            DataRow drNew;
            // Each list item is cast to DataRowView, so this relies on the list being bound to a
            // DataView. An unbound, empty list simply yields an empty array.
            for (int i = 0; i < lstClinicCodes.Items.Count; i++)
            {
                DataRowView drv = ((DataRowView)(lstClinicCodes.Items[i]));
                DataRow dr = drv.Row;
                StringArray[i] = dr["IEN"].ToString();
            }
            DValAddRemove f1 = new DValAddRemove(lstName, StringArray);
            if (f1.ShowDialog(this) == DialogResult.OK)
            {
                // ClinicStops is loaded only after confirmation, so cancelling the dialog costs no
                // server call.
                if (m_dsPanelDef.Tables.IndexOf(lstName) == -1) m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable(lstName, false).Copy());

                if (m_dsPanelDef.Tables.IndexOf("SelectedClinicStops") == -1)
                {
					DataTable dtPnl = new DataTable();
                    // Clone copies the schema without rows, which gives the selection table the
                    // same columns as the lookup table.
                    dtPnl = m_dsPanelDef.Tables[lstName].Clone();
                    dtPnl.TableName = "SelectedClinicStops";
                    m_dsPanelDef.Tables.Add(dtPnl);
                }
                // The selection is replaced rather than merged, so stops removed in the dialog
                // disappear from the list.
                m_dsPanelDef.Tables["SelectedClinicStops"].Rows.Clear();

                // GetUpperBound(0) of an empty array is -1, so the loop runs zero times and the
                // list ends up empty.
                for (int x = 0; x <= f1.SelectedArray.GetUpperBound(0); x++)
                {
                    // Rows.Find works by primary key on the cached ClinicStops table. An IEN with
                    // no matching row is skipped silently.
                    drNew = m_dsPanelDef.Tables[lstName].Rows.Find(f1.SelectedArray[x].ToString());
                    if (drNew != null)
                    {
                        m_dsPanelDef.Tables["SelectedClinicStops"].ImportRow(drNew);
                    }
                }
                lstClinicCodes.DataSource = m_dsPanelDef.Tables["SelectedClinicStops"].DefaultView;
                lstClinicCodes.DisplayMember = "Column1";
                lstClinicCodes.ValueMember = "IEN";

                panelIsDefDirty(sender, e, true);
                f1.Dispose();
            }
        }

        /// <summary>
        /// Loads the panel list once, keyed on PANEL_ID, and lets the user pick panels in a dialog.
        /// On OK it replaces SelectedPanels with the matching rows from the cache.
        /// </summary>
        private void ubtnPanelEdit2_Click(object sender, EventArgs e)
        {
            string tag;
            DataTable dtPnl;
            DataColumn dc;
            DataColumn[] dcArray;

            if (m_dsPanelDef.Tables.IndexOf("Panels") == -1)
            {
                tag = "BQI GET PANEL LIST";
                dtPnl = iCareDocumentManager.Current.RPMSDataTable(tag, "Panels");
                dc = new DataColumn();
                dcArray = new DataColumn[1];
                dc = dtPnl.Columns["PANEL_ID"];
                dcArray[0] = dc;
                // The primary key is what lets Rows.Find work in the OK branch. Copy and Clone
                // carry it into the cached and selection tables.
                dtPnl.PrimaryKey = dcArray;
                m_dsPanelDef.Tables.Add(dtPnl.Copy());
                m_dsPanelDef.Tables["Panels"].DefaultView.Sort = "PANEL_NAME";
            }

            if (m_dsPanelDef.Tables.IndexOf("SelectedPanels") == -1)
            {
				DataTable dtSelectedPnl = new DataTable();
                dtSelectedPnl = m_dsPanelDef.Tables["Panels"].Clone();
                dtSelectedPnl.TableName = "SelectedPanels";
                m_dsPanelDef.Tables.Add(dtSelectedPnl);
            }

            // When OrigPanelIEN is not "0", it is passed instead of PanelIEN, so the dialog works
            // against the original panel's ID.
            string panelIEN = Panel.PanelIEN.ToString();
            if (Panel.OrigPanelIEN.ToString() != "0") panelIEN = Panel.OrigPanelIEN.ToString();
            // The dialog gets a copy, so changes made before a cancel never touch the form's
            // SelectedPanels table.
            DPnlAddRemove f1 = new DPnlAddRemove(m_dsPanelDef.Tables["SelectedPanels"].Copy(), false, panelIEN);
            if (f1.ShowDialog(this) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                if (m_dsPanelDef.Tables.IndexOf("Panels") == -1)
                {
                    tag = "BQI GET PANEL LIST";
                    dtPnl = iCareDocumentManager.Current.RPMSDataTable(tag, "Panels");
                    dc = new DataColumn();
                    dcArray = new DataColumn[1];
                    dc = dtPnl.Columns["PANEL_ID"];
                    dcArray[0] = dc;
                    dtPnl.PrimaryKey = dcArray;
                    m_dsPanelDef.Tables.Add(dtPnl.Copy());
                    m_dsPanelDef.Tables["Panels"].DefaultView.Sort = "PANEL_NAME";
                }

                if (m_dsPanelDef.Tables.IndexOf("SelectedPanels") == -1)
                {
					DataTable dtSelectedPnl = new DataTable();
                    dtSelectedPnl = m_dsPanelDef.Tables["Panels"].Clone();
                    dtSelectedPnl.TableName = "SelectedPanels";
                    m_dsPanelDef.Tables.Add(dtSelectedPnl);
                }
                m_dsPanelDef.Tables["SelectedPanels"].Rows.Clear();

                // Only the PANEL_ID of each returned row is used. The full row is taken from the
                // cached Panels table, and IDs missing from the cache are dropped.
                foreach (DataRow drPnls in f1.SelectedPnlsByPat.Rows)
                {
                    string key = iCareUtilities.RowToValStr(drPnls, "PANEL_ID");
                    DataRow drNew = m_dsPanelDef.Tables["Panels"].Rows.Find(key);
                    if (drNew != null)
                    {
                        m_dsPanelDef.Tables["SelectedPanels"].ImportRow(drNew);
                    }
                }
                lstPanels2.DataSource = m_dsPanelDef.Tables["SelectedPanels"].DefaultView;
                lstPanels2.DisplayMember = "PANEL_NAME";
                lstPanels2.ValueMember = "PANEL_ID";
                lstPanels2.Visible = true;
                panelIsDefDirty(sender, e, true);
                f1.Dispose();
            }
        }

		/// <summary>
		/// Captures the PatientList layout's column order, calls UpdatePanelColOrder, and sets
		/// IsLayoutDirty only if the order string changed. If no PatientList layout exists, nothing
		/// is marked.
		/// </summary>
		private void udgPreview_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
		{
			// Merge formatting is applied both before and after the order update, so the grid
			// keeps its merged look through the move.
			iCareUtilities.SetUGMergeColFormat(ugdPreview, 1);
			UltraGrid aGrid	= (UltraGrid)sender;

			string oldOrder = string.Empty;
			ViewLayoutType layoutType = ViewLayoutType.PatientList;
			foreach (PnlLayout aLayout in Panel.Layouts)
			{
				if (aLayout.LayoutType == layoutType)
				{
					oldOrder = aLayout.ColumnOrder;
					break;
				}
			}

			UpdatePanelColOrder();
			
			foreach (PnlLayout aLayout in Panel.Layouts)
			{
				if (aLayout.LayoutType == layoutType)
				{
					if (oldOrder != aLayout.ColumnOrder)
					{
						aLayout.IsLayoutDirty = true;
					}
					break;
				}
			}
			iCareUtilities.SetUGMergeColFormat(ugdPreview, 1);
		}

		/// <summary>
		/// Uses the same before-and-after compare as the column-move handler. A change in either
		/// sort order or direction marks the PatientList layout dirty.
		/// </summary>
		private void udgPreview_AfterSortChange(object sender, BandEventArgs e)
		{
			string oldSortOrder = string.Empty;
			string oldSortDir = string.Empty;
			ViewLayoutType layoutType = ViewLayoutType.PatientList;
			foreach (PnlLayout aLayout in Panel.Layouts)
			{
				if (aLayout.LayoutType == layoutType)
				{
					oldSortOrder = aLayout.SortOrder;
					oldSortDir = aLayout.SortDir;
					break;
				}
			}

			UpdatePanelSortOrder();
			
			foreach (PnlLayout aLayout in Panel.Layouts)
			{
				if (aLayout.LayoutType == layoutType)
				{
					if (oldSortOrder != aLayout.SortOrder || oldSortDir != aLayout.SortDir)
					{
						aLayout.IsLayoutDirty = true;
					}
					break;
				}
			}
			iCareUtilities.SetUGMergeColFormat(ugdPreview, 1);
		}

		/// <summary>
		/// Adds picture value lists, so that "Y" in FLAG_INDICATOR and "A" in MFLG show images 0
		/// and 1 instead of text. MFLG's header text is replaced by the same icon and a tooltip.
		/// </summary>
		private void ugdPreview_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			if (e.Layout.Bands[0].Columns.Exists("FLAG_INDICATOR"))
			{
				// A value list is created only when the column has none, so a layout initialised
				// again does not add a second one.
				if (e.Layout.Bands[0].Columns["FLAG_INDICATOR"].ValueList == null)
				{
					ValueList valueList = e.Layout.ValueLists.Add("FLAG_INDICATOR");
					valueList.DisplayStyle = ValueListDisplayStyle.Picture;
					ValueListItem valueItem = valueList.ValueListItems.Add("Y", "Yes");
					valueItem.Appearance.Image = ilstPanelDef.Images[0];
					valueItem.Appearance.ImageVAlign = VAlign.Top;
					e.Layout.Bands[0].Columns["FLAG_INDICATOR"].ValueList = valueList;
				}
			}
			if (e.Layout.Bands[0].Columns.Exists("MFLG"))
			{
				e.Layout.Bands[0].Columns["MFLG"].Header.Appearance.Image = ilstPanelDef.Images[1];
				e.Layout.Bands[0].Columns["MFLG"].Header.Caption = "";
				e.Layout.Bands[0].Columns["MFLG"].Header.ToolTipText = "Manually Added";
				if (e.Layout.Bands[0].Columns["MFLG"].ValueList == null)
				{
					ValueList valueList = e.Layout.ValueLists.Add("MFLG");
					valueList.DisplayStyle = ValueListDisplayStyle.Picture;
					ValueListItem valueItem = valueList.ValueListItems.Add("A", "Added");
					valueItem.Appearance.Image = ilstPanelDef.Images[1];
					valueItem.Appearance.ImageVAlign = VAlign.Top;
					e.Layout.Bands[0].Columns["MFLG"].ValueList = valueList;
				}
			}
			iCareUtilities.SetUGMergeColFormat(ugdPreview, 1);
			iCareUtilities.UpdateStatusBarRowCounts(ugdPreview, ustsPreview);
		}

		private void udgPreview_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// The sensitive-patient icon on the PN cell is set only on a row's first
			// initialisation. Rows that are reinitialised keep the image they already have.
			if (e.ReInitialize == false)
			{
				if (iCareUtilities.UGCToStr(e.Row, "SENS_FLAG") == "Y")
				{
					e.Row.Cells["PN"].Appearance.Image = ilstPanelDef.Images[2];
					e.Row.Cells["PN"].Appearance.ImageVAlign = VAlign.Top;
				}
				else
				{
					// Clearing the image for rows without "Y" stops an icon from carrying over
					// when row objects are reused for other data.
					e.Row.Cells["PN"].Appearance.Image = null;
				}
			}
		}

		/// <summary>
		/// Row counts in the status bar are refreshed after filtering, selection and binding
		/// changes, so the shown totals follow the visible rows.
		/// </summary>
		private void udgPreview_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
			{ iCareUtilities.UpdateStatusBarRowCounts(ugdPreview, ustsPreview); }

		private void udgPreview_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
			{ iCareUtilities.UpdateStatusBarRowCounts(ugdPreview, ustsPreview); }

		private void udgPreview_BindingContextChanged(object sender, EventArgs e)
			{ iCareUtilities.UpdateStatusBarRowCounts(ugdPreview, ustsPreview); }

		/// <summary>
		/// Cancels any column move that involves FLAG_INDICATOR. It also cancels a move of another
		/// column into visible position 0 while FLAG_INDICATOR is shown, so the flag column stays
		/// first.
		/// </summary>
		private void udgPreview_BeforeColPosChanged(object sender, BeforeColPosChangedEventArgs e)
		{
			foreach (Infragistics.Win.UltraWinGrid.ColumnHeader aHeader in e.ColumnHeaders)
			{
				if (aHeader.Column.Key == "FLAG_INDICATOR")
				{
					e.Cancel = true;
					return;
				}

				if (aHeader.Column.Key != "FLAG_INDICATOR" && aHeader.VisiblePosition == 0)
				{
					if (((UltraGrid)sender).Rows.Band.Columns["FLAG_INDICATOR"].Hidden == false)
					{
						e.Cancel = true;
						return;
					}
				}
			}
		}

        #endregion

        #region ugd events
        /// <summary>
        /// For columns with a value list, removes the first "(Custom)" entry from the filter
        /// drop-down, which leaves only the listed values to filter on.
        /// </summary>
        private void ugd_BeforeRowFilterDropDown(Object sender, BeforeRowFilterDropDownEventArgs e)
        {
            if ((e.Column.ValueList != null))
            {
                for (int i = 0; (i < e.ValueList.ValueListItems.Count); i++)
                {
                    if ((e.ValueList.ValueListItems[i].DataValue.ToString() == "(Custom)"))
                    {
                        e.ValueList.ValueListItems.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the share-user list from the cached Users table, with a blank first row. The row
        /// whose key equals the connected user's DUZ is removed, so that user cannot be chosen.
        /// </summary>
        private void cboUser_OnDropDown(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (m_dsPanelDef.Tables.IndexOf("Users") == -1)
                {
                    m_dsPanelDef.Tables.Add(iCareUtilities.RPMSGetGlobalTable("Users", false).Copy());
                    m_dsPanelDef.Tables["Users"].DefaultView.Sort = "Column1";
                }

                if (cboUser.DataSource == null)
                {
                    DataTable dtProv = m_dsPanelDef.Tables["Users"].Copy();
                    DataRow drBlank = dtProv.NewRow();
                    drBlank["Column1"] = "";
                    drBlank["IEN"] = "0";
                    dtProv.Rows.Add(drBlank);
                    dtProv.DefaultView.Sort = "Column1";
                    // Rows.Find needs the copied Users table to carry a primary key. If no row
                    // matches the DUZ, the list is left as it is.
                    DataRow drFound = dtProv.Rows.Find(iCareDocumentManager.Current.ConnectInfo.DUZ.ToString());
                    if (drFound != null) dtProv.Rows.Remove(drFound);
                    cboUser.DataSource = dtProv.DefaultView;
                    cboUser.DisplayMember = "Column1";
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds the chosen user to the panel's share list with the access level, optional date
        /// window and layout-sharing flag taken from the form. A user already on the list is not
        /// added again; the existing grid row is selected instead.
        /// </summary>
        private void ubtnAdd_Click(object sender, EventArgs e)
        {
            // Index 0 is the blank row, so the method returns without changes when no real user is
            // chosen.
            if (cboUser.SelectedIndex == -1 || cboUser.SelectedIndex == 0)
                return;

            // cboUser sets only DisplayMember, so SelectedValue returns the bound DataRowView
            // itself, which holds both IEN and name.
            DataRowView drPatient = (DataRowView)cboUser.SelectedValue;
            string duz = drPatient["IEN"].ToString();
            string userName = "";
            string accessLevel = "";
            string shareStartDt = "";
            string shareEndDt = "";
            string sharedLayouts = "N";

            if (duz != "0")
            {
                userName = drPatient["Column1"].ToString();

                // The radio checks run in order, and a later checked option overrides an earlier
                // one. If none is checked, the access level stays empty.
                if (radReadOnly.Checked)
                    accessLevel = "R";

                if (radReadWrite.Checked)
                    accessLevel = "RW";

                if (radInactive.Checked)
                    accessLevel = "I";

                // Start and end dates are stored only for a temporary share. Otherwise the two
                // date columns are left unset in the new row.
                if (chkTemp.Checked)
                {
                    shareStartDt = udtShareStartDt.Value.ToString();
                    shareEndDt = udtShareEndDt.Value.ToString();
                }

                if (chkShareLayouts.Checked)
                    sharedLayouts = "Y";

                if (Panel.ShareList == null)
                {
                    DataRow newRow = Panel.ShareList.NewRow();
                    newRow["SHARE_DUZ"] = duz;
                    newRow["SHARE_USER_NAME"] = userName;
                    newRow["SHARE_ACCESS"] = accessLevel;
                    if (shareStartDt != "") newRow["SHARE_START_DT"] = shareStartDt;
                    if (shareEndDt != "") newRow["SHARE_END_DT"] = shareEndDt;
                    newRow["SHARE_LAYOUTS"] = sharedLayouts;
                    Panel.ShareList.Rows.Add(newRow);
                    cboUser.SelectedIndex = 0;
                    radReadOnly.Checked = true;
                    chkTemp.Checked = false;
                    udtShareStartDt.Value = DateTime.Today;
                    udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
                    udtShareEndDt.Value = DateTime.Today;
                }
                else
                {
                    // Find uses the share list's primary key, with the DUZ as the lookup value, to
                    // detect a duplicate before a row is added.
                    if (Panel.ShareList.Rows.Find(duz) == null)
                    {
                        DataRow newRow = Panel.ShareList.NewRow();
                        newRow["SHARE_DUZ"] = duz;
                        newRow["SHARE_USER_NAME"] = userName;
                        newRow["SHARE_ACCESS"] = accessLevel;
                        if (shareStartDt != "") newRow["SHARE_START_DT"] = shareStartDt;
                        if (shareEndDt != "") newRow["SHARE_END_DT"] = shareEndDt;
                        newRow["SHARE_LAYOUTS"] = sharedLayouts;
                        Panel.ShareList.Rows.Add(newRow);
                        cboUser.SelectedIndex = 0;
                        radReadOnly.Checked = true;
                        chkTemp.Checked = false;
                        udtShareStartDt.Value = DateTime.Today;
                        // MinDate is reset to the new start date before Value is set, so today
                        // passes as a valid end date.
                        udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
                        udtShareEndDt.Value = DateTime.Today;
                    }
                    else
                    {
                        MessageBox.Show(this, "User has already been added!  Please click Apply to modify the selected share record!",
                                        "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        ugdShared.Selected.Rows.Clear();
                        // Walks the top-level grid rows in order and selects the first whose
                        // USER_IEN cell equals the DUZ. Returning there skips the dirty flag,
                        // because nothing was changed.
                        UltraGridRow parentRow = ugdShared.GetRow(ChildRow.First);
                        while (parentRow != null)
                        {
                            UltraGridColumn column = ugdShared.DisplayLayout.Bands[0].Columns["USER_IEN"];
                            string cellText = ((UltraGridRow)parentRow).Cells[column.Key].Value.ToString();

                            if (cellText == duz)
                            {
                                ugdShared.ActiveRow = parentRow;
                                ugdShared.ActiveRow.Selected = true;
                                ISelectionManager selectionManager = (ISelectionManager)ugdShared;
                                selectionManager.SetPivotItem(parentRow, false);
                                return;
                            }
                            parentRow = parentRow.GetSibling(SiblingRow.Next);
                        }
                    }
                }
            }
            // Reached after a successful add, or when the selected row's IEN is "0". In both cases
            // the selection is cleared and the share list is marked changed.
            ugdShared.Selected.Rows.Clear();
            panelIsShareListDirty(sender, e);
        }

        /// <summary>
        /// Shows the start and end date pickers only while the temporary-share box is checked.
        /// Their values are read by the add handler only in that state.
        /// </summary>
        private void chkTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTemp.Checked)
            {
                lblStartDate.Visible = true;
                udtShareStartDt.Visible = true;
                lblEndDate.Visible = true;
                udtShareEndDt.Visible = true;
            }
            else
            {
                lblStartDate.Visible = false;
                udtShareStartDt.Visible = false;
                lblEndDate.Visible = false;
                udtShareEndDt.Visible = false;
            }
        }

        /// <summary>
        /// Deletes the selected share rows and puts the entry controls back to their defaults. The
        /// add, edit and remove buttons stay disabled until a new selection turns them on again.
        /// </summary>
        private void ubtnRemove_Click(object sender, EventArgs e)
        {

            ugdShared.DeleteSelectedRows();
            cboUser.SelectedIndex = 0;
            ubtnAdd.Enabled = false;
            ubtnEdit.Enabled = false;
            ubtnRemove.Enabled = false;
            radReadOnly.Checked = true;
            chkTemp.Checked = false;
            udtShareStartDt.Value = DateTime.Today;
            udtShareEndDt.MinDate = Convert.ToDateTime(udtShareStartDt.Value);
            udtShareEndDt.Value = DateTime.Today;
            ugdShared.Selected.Rows.Clear();
            panelIsShareListDirty(sender, e);
        }
	}
}
