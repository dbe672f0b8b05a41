/*
 * A modal dialog that loads every user's role keys from RPMS into an Infragistics grid, shows each
 * key as a checkbox column, lets the user toggle keys and add users, and writes the changed rows
 * back. The constructor stores the key list, display captions and filter column key, then
 * InitializeForm calls InitGrid, which fetches the roles, adds a "_BOOL" shadow column per key,
 * lays out the columns and sets the loaded data as the unchanged starting point. The keyboard and
 * selection handlers move the active cell and toggle checkboxes. On close, HasUnsavedChanges
 * decides whether Save runs, and Save sends each changed row through SaveRowToRPMS and
 * ReplaceTokenValues.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Collections.Generic;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using iCareControlLibrary1;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Dialog box for showing, editing, or adding data to a related data set
    /// in a grid (ugd)
    /// </summary>
    public partial class DUserRoles : System.Windows.Forms.Form
    {
        /// <summary>
        /// Progress box shown while Save sends rows. It is a field so that Save's finally block can
        /// dispose it on every exit path, including an exception thrown by an RPC.
        /// </summary>
        DMsgBox dmb;
        #region Private Variables
        private iCareControlLibrary1.MultipleItemEditor multipleItemEditor1;
        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        private System.Windows.Forms.ImageList imageListUserRoles;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Server column names of the role keys. InitGrid adds a "&lt;key&gt;_BOOL" checkbox column
        /// for each one, and SaveRowToRPMS sends those columns back under the plain key name.
        /// </summary>
        private string[] m_strKeyList;
        /// <summary>
        /// Column captions, matched to KeyList by index: InitGrid reads DisplayTextList[j] for each
        /// KeyList[j], so this array needs at least as many entries as KeyList.
        /// </summary>
        private string[] m_strDisplayTextList;
        /// <summary>
        /// Server column whose "Y" flag InitGrid shows as an icon in "&lt;key&gt;_BOOL".
        /// SaveRowToRPMS never sends that column, and InitializeLayout expects it to exist.
        /// </summary>
        private string m_strFilterColumnKey;
        #endregion

        #region Constructors --------------------------------------------
        /// <summary>
        /// This constructor leaves KeyList, DisplayTextList and FilterColumnKey unassigned while
        /// InitializeForm runs, yet InitGrid iterates KeyList and indexes columns by
        /// FilterColumnKey.
        /// </summary>
        public DUserRoles()
        {
            // The wait cursor covers the RPMS fetch that InitGrid makes during construction.
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            InitializeForm();
        }
        public DUserRoles(string WindowTitle, string[] KeyListParam, 
            string[] DisplayTextListParam, string FilterColumnKeyParam)
        {
            Cursor.Current = Cursors.WaitCursor;
            InitializeComponent();
            // The three parameters must be stored before InitializeForm, because InitGrid reads
            // them to build and caption the checkbox columns. Assigning them later does not
            // rebuild the grid.
            KeyList = KeyListParam;
            DisplayTextList = DisplayTextListParam;
            FilterColumnKey = FilterColumnKeyParam;
            this.Text = WindowTitle;
            InitializeForm();
        }
        #endregion

        #region Public Properties (Parameters) ------------------------ (12)
        /// <summary>
        /// Plain accessor. A new value set after construction only changes which columns the "Add"
        /// handler fills; the grid layout stays as built.
        /// </summary>
        public string[] KeyList
        {
            get { return m_strKeyList; }
            set { m_strKeyList = value; }
        }
        public string[] DisplayTextList
        {
            get { return m_strDisplayTextList; }
            set { m_strDisplayTextList = value; }
        }
        public string FilterColumnKey
        {
            get { return m_strFilterColumnKey; }
            set { m_strFilterColumnKey = value; }
        }
        #endregion

        #region General Form Helper Procedures -------------------------
        /// <summary>
        /// Default setup for the editor
        /// </summary>
        private void InitializeForm()
        {
            // Mono: a button's DialogResult closes a modal form at once, before its Click handler sets OK; OK is set by the handler alone
            ubtnOK.DialogResult = DialogResult.None;
            InitToolbar();
            InitGrid();
            // The grid handlers are attached only after InitGrid has loaded and adjusted the data.
            // The initial load and the first EnforceKeyRelations pass therefore raise no
            // CellChange, selection or toggle handling.
            multipleItemEditor1.UltraGrid.CellChange += new CellEventHandler(
                        UltraGrid_CellChange);
            multipleItemEditor1.UltraGrid.BeforePerformAction += new BeforeUltraGridPerformActionEventHandler(
                        UltraGrid_BeforePerformAction);
            multipleItemEditor1.UltraGrid.AfterSelectChange += new AfterSelectChangeEventHandler(
                        UltraGrid_AfterSelectChange);
            multipleItemEditor1.UltraGrid.KeyDown += new KeyEventHandler(
                        UltraGrid_KeyDown);
        }

        /// <summary>
        /// Re-applies the manager/editor rule to the row whose cell was just committed.
        /// BeforePerformAction turns this event off while it toggles checkboxes itself.
        /// </summary>
        private void UltraGrid_AfterCellUpdate(object sender, CellEventArgs e)
        {
            EnforceKeyRelations(e.Cell.Row);
        }

        /// <summary>
        /// CellChange fires while a checkbox is being clicked, before the value reaches the data
        /// source. EnforceKeyRelations calls ugr.Update() first, so it reads the new state.
        /// </summary>
        private void UltraGrid_CellChange(object sender, CellEventArgs e)
        {
            EnforceKeyRelations(e.Cell.Row);
        }

        /// <summary>
        /// Handler to allow checkbox toggling via tab and space key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UltraGrid_BeforePerformAction(object sender, BeforeUltraGridPerformActionEventArgs e)
        {
            UltraGrid ultraGrid1 = (UltraGrid)sender;
            // AfterCellUpdate is switched off while this handler moves the cell and toggles
            // checkboxes, and the finally block switches it back on even if an action throws.
            ultraGrid1.EventManager.SetEnabled(GridEventIds.AfterCellUpdate, false);
            try
            {
	            switch (e.UltraGridAction) 
				{					
                    // from Infragistics (with modification to keep the cell in 
                    // edit mode when navigating through rows)						
					case UltraGridAction.PrevCellByTab:
						// The grid's own move is cancelled and done here by hand, because
						// PerformAction reports whether the move succeeded. At the first cell,
						// Shift+Tab fails and AboveCell is tried instead. Whichever cell ends up
						// active is toggled if it is a checkbox.
						e.Cancel = true;
			            if (!ultraGrid1.PerformAction(e.UltraGridAction))            
			                ultraGrid1.PerformAction(UltraGridAction.AboveCell);
                        if (ultraGrid1.ActiveCell != null)
                        {
				            if (ultraGrid1.ActiveCell.EditorResolved is CheckEditor)
					            ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                        }
						break;
					case UltraGridAction.NextCellInBand:
					case UltraGridAction.PrevCellInBand:						
						e.Cancel = true;
                        // bSearching stays true until an editable cell is reached, and bMoved
                        // turns false once NextCellInBand can go no further. The loop stops on
                        // whichever happens first.
                        bool bSearching = true;
                        bool bMoved = true;
                        // Move on until an editable cell is reached or no
                        // further move is possible
                        do
                        {
                            if (!ultraGrid1.PerformAction(UltraGridAction.NextCellInBand))
                                bMoved = false;
                            else if (ultraGrid1.ActiveCell.Column.CellActivation == Activation.AllowEdit)
                                bSearching = false;
                        } while (bMoved && bSearching);
                        // An editable cell was found, so it is toggled when it holds a checkbox.
                        // If the loop ran off the end of the row, the else branch falls back to
                        // the row's first editable checkbox.
                        if (!bSearching)
                        {
                            if (ultraGrid1.ActiveCell != null)
                            {
                                if (ultraGrid1.ActiveCell.EditorResolved is CheckEditor)
                                    ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                            }
                        }
                        else if (!bMoved)
                        {
                            // ... find the first editable cell in this row,
                            // make it active and toggle the check.
                            foreach (UltraGridCell cell in ultraGrid1.ActiveRow.Cells)
                            {
                                if (cell.Column.CellActivation == Activation.AllowEdit
                                    && cell.EditorResolved is CheckEditor)
                                {
                                    // ToggleCheckbox acts on the active cell, so the target cell
                                    // is activated first.
                                    ultraGrid1.ActiveCell = cell;
                                    bool bvar;
                                    bvar = ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                                    break;
                                }
                            }
                        }
                        break;
					case UltraGridAction.AboveRow:
					case UltraGridAction.BelowRow:
						// When moving up or down fails, for example at the top or bottom of the
						// grid, BelowCell is tried instead. If the cell reached is not editable,
						// such as the disabled user column, focus jumps to the row's first
						// editable checkbox and toggles it. Otherwise the reached cell is toggled
						// if it is a checkbox.
						e.Cancel = true;
			            if (!ultraGrid1.PerformAction(e.UltraGridAction))            
			                ultraGrid1.PerformAction(UltraGridAction.BelowCell);
						// ... and if the cell isn't editable, find the first
						// editable cell in this row and make it active. Then
						// toggle the check.
						if (ultraGrid1.ActiveCell != null && ultraGrid1.ActiveCell.Column.CellActivation != Activation.AllowEdit)
						{
                            foreach (UltraGridCell cell in ultraGrid1.ActiveRow.Cells)
                            {
                                if (cell.Column.CellActivation == Activation.AllowEdit
                                    && cell.EditorResolved is CheckEditor)
                                {
                                    ultraGrid1.ActiveCell = cell;
                                    bool bvar;
                                    bvar = ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                                    break;
                                }
                            }
                        }
                        else if (ultraGrid1.ActiveCell != null)
                        {
				            if (ultraGrid1.ActiveCell.EditorResolved is CheckEditor)
					            ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                        }
                        break;
					case UltraGridAction.NextCellByTab:
						// Tab past the last cell of a row fails, so the handler falls back to the
						// cell below. The newly active checkbox is toggled.
						e.Cancel = true;
			            if (!ultraGrid1.PerformAction(e.UltraGridAction))            
			                ultraGrid1.PerformAction(UltraGridAction.BelowCell);
                        if (ultraGrid1.ActiveCell != null)
                        {
				            if (ultraGrid1.ActiveCell.EditorResolved is CheckEditor)
					            ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                        }
						break;
					case UltraGridAction.PrevCell:
						// At the first cell of a row PrevCell fails, and PrevRow is tried instead.
						e.Cancel = true;
			            if (!ultraGrid1.PerformAction(e.UltraGridAction))            
			                ultraGrid1.PerformAction(UltraGridAction.PrevRow);
                        if (ultraGrid1.ActiveCell != null)
                        {
				            if (ultraGrid1.ActiveCell.EditorResolved is CheckEditor)
					            ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                        }
						break;
					case UltraGridAction.NextCell:
						// At the last cell of a row NextCell fails, and NextRow is tried instead.
						e.Cancel = true;
			            if (!ultraGrid1.PerformAction(e.UltraGridAction))            
			                ultraGrid1.PerformAction(UltraGridAction.NextRow);
                        if (ultraGrid1.ActiveCell != null)
                        {
				            if (ultraGrid1.ActiveCell.EditorResolved is CheckEditor)
					            ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                        }
						break;
					case UltraGridAction.FirstRowInGrid:
					case UltraGridAction.NextRow:
					case UltraGridAction.PrevRow:
					case UltraGridAction.AboveCell:
					case UltraGridAction.BelowCell:
			            // These moves are performed without a fallback. If they land on a
			            // non-editable cell, the whole row is selected so the user still sees
			            // which user is current. Any checkbox cell reached is toggled.
			            e.Cancel = true;
						bool flagResult = ultraGrid1.PerformAction(e.UltraGridAction);
						if (ultraGrid1.ActiveCell != null && ultraGrid1.ActiveCell.Column.CellActivation != Activation.AllowEdit)
							ultraGrid1.ActiveCell.Row.Selected = true;
                        if (ultraGrid1.ActiveCell != null)
                        {
				            if (ultraGrid1.ActiveCell.EditorResolved is CheckEditor)
					            ultraGrid1.PerformAction(UltraGridAction.ToggleCheckbox);
                        }
						break;
	            }
            }
            finally
            {
                // Runs on every exit from the switch, including exceptions, so AfterCellUpdate
                // never stays disabled.
                ultraGrid1.EventManager.SetEnabled(GridEventIds.AfterCellUpdate, true);
            }
        }

        /// <summary>
        /// Toggles check state of cell if single click selection within a 
        /// selected row
        /// </summary>
        private void UltraGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // If the active cell is editable or holds a checkbox, it alone is toggled and the
            // method returns. Otherwise, for example when the disabled user cell was clicked, the
            // first editable checkbox in the Cells collection of the active row is activated and
            // toggled.
            UltraGrid ug = (UltraGrid)sender;
            if (ug.ActiveCell != null)
            {
                UltraGridCell cell = ug.ActiveCell;
                if (cell.Column.CellActivation == Activation.AllowEdit
                    || cell.EditorResolved is CheckEditor)
                {
                    bool bvar;
                    bvar = ug.PerformAction(UltraGridAction.ToggleCheckbox);
                    return;
                }
            }
            if ((ug.ActiveRow != null))
            {
                UltraGridRow row = ug.ActiveRow;
                foreach (UltraGridCell cell in ug.ActiveRow.Cells)
                {
                    if (cell.Column.CellActivation == Activation.AllowEdit
                        && cell.EditorResolved is CheckEditor)
                    {
                        ug.ActiveCell = cell;
                        bool bvar;
                        bvar = ug.PerformAction(UltraGridAction.ToggleCheckbox);
                        break;
                    }
                }
            }
        }

        private void UltraGrid_KeyDown(object sender, KeyEventArgs e)
        {
            UltraGrid ultraGrid1 = (UltraGrid)sender;
            // Keys.Next and Keys.Prior are Page Down and Page Up. The cell leaves edit mode first,
            // so the paging action moves rows instead of acting inside the editor.
            if (e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
            {
                ultraGrid1.PerformAction(UltraGridAction.ExitEditMode);
            }
        }

        /// <summary>
        /// Sets up the data source, column captions, and column widths.
        /// </summary>
        private void InitGrid()
        {
            // Attached before DataSource is set, because binding raises InitializeLayout, and that
            // handler puts the icon value list on the two "Y" flag columns.
            multipleItemEditor1.UltraGrid.InitializeLayout += new InitializeLayoutEventHandler(UltraGrid_InitializeLayout);
            this.multipleItemEditor1.UltraGrid.BeforeRowFilterDropDown += new BeforeRowFilterDropDownEventHandler(ugd_BeforeRowFilterDropDown);
            multipleItemEditor1.UltraGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            multipleItemEditor1.UltraGrid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            // Get the datasource for the grid

            string strSQL = @"BQI GET USER ROLES";
            // RPMSDataTable is given the RPC text and a table name. The later Add handler calls
            // the same RPC with "^" and one user id to fetch a single user.
            DataTable dtGrid = iCareDocumentManager.Current.RPMSDataTable(strSQL,
                "User Roles");
            // DefaultView.ToTable() makes a new table, so the added columns and converted values
            // do not touch dtGrid.
            DataTable dt = dtGrid.DefaultView.ToTable();

            // Add columns to the datatable for checkbox fields to 
            // be stored in as booleans
            foreach (string key in KeyList)
            {
                // Contains guards against adding the same column twice, for example when a key is
                // listed twice in KeyList.
                if (!dt.Columns.Contains(key + "_BOOL"))
                {
                    dt.Columns.Add(key + "_BOOL", typeof(bool));
                }
            }
            if (!dt.Columns.Contains("BQIRPC_BOOL"))
            {
                // The two flag columns are strings, not booleans. They hold "Y" or "", and the
                // "Icons" value list only has an item for "Y", so "Y" shows an image and "" shows
                // nothing.
                dt.Columns.Add("BQIRPC_BOOL", typeof(string));
            }
            if (!dt.Columns.Contains(FilterColumnKey + "_BOOL"))
            {
                dt.Columns.Add(FilterColumnKey + "_BOOL", typeof(string));
            }

            // Set boolean values for checkbox columns
            foreach (DataRow dr in dt.Rows)
            {
                foreach (string key in KeyList)
                {
                    // A server value of "Y" becomes true. "N", blank or DBNull (whose ToString is
                    // "") becomes false. Example: BQIZMGR = "Y" gives BQIZMGR_BOOL = true.
                    dr[key + "_BOOL"] = (dr[key].ToString() == "Y");
                }
                dr[FilterColumnKey + "_BOOL"] = 
                    dr[FilterColumnKey].ToString() == "Y" ? "Y": ""; 
                dr["BQIRPC_BOOL"] = dr["BQIRPC"].ToString() == "Y" ? "Y" : "";
            }
            // The grid is bound to the view of the copied table. The Add handler and Save reach
            // the same table through DataView.Table.
            multipleItemEditor1.UltraGrid.DataSource = dt.DefaultView;

            multipleItemEditor1.UltraGrid.DisplayLayout.Override.WrapHeaderText = DefaultableBoolean.True;
            multipleItemEditor1.UltraGrid.DisplayLayout.Override.HeaderAppearance.TextTrimming 
                = TextTrimming.None;
            // Columns size to fit all rows, and ResizeAllColumns then stretches them to the grid
            // width, within the Min/MaxWidth limits set below.
            multipleItemEditor1.UltraGrid.DisplayLayout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            multipleItemEditor1.UltraGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // Hide all columns
            foreach (UltraGridColumn col in multipleItemEditor1.UltraGrid.Rows.Band.Columns) 
            {
                // Every column starts hidden and only the user column, the filter flag column and
                // the KeyList checkbox columns are shown again. Raw server columns, BQIRPC_BOOL
                // and unlisted _BOOL columns stay hidden, and SaveRowToRPMS and UnassignedAdd skip
                // all hidden columns.
                col.Hidden = true;
            }
            
            //Handle iCARE sec key user column
            multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"].Header.Caption = "Users with iCare Access";
            multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"].Width = 200;
            multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"].Hidden = false;
            multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"].Style = ColumnStyle.DropDown;
            // Disabled plus RowSelect means a click on the user name selects the row instead of
            // editing it, and AfterSelectChange then toggles the row's first editable checkbox.
            multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"].CellActivation = Activation.Disabled;
            multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"].CellClickAction = CellClickAction.RowSelect;

            // Position position column and filter column next to one another
            int intPosn = 0;
            foreach (string str in new String[] {FilterColumnKey + "_BOOL" })
            {
                // Fixed 90-pixel, disabled, centred image column placed at visible position 0.
                // Only the "Y" icon appears in it.
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].Header.Caption = "Existing RPMS Editor Access";
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].CellAppearance.ImageHAlign = HAlign.Center;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].CellAppearance.ImageVAlign = VAlign.Middle;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].Header.VisiblePosition = intPosn++;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].MinWidth = 90;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].MaxWidth = 90;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].Hidden = false;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].Style = ColumnStyle.Edit;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].CellActivation = Activation.Disabled;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[str].CellClickAction = CellClickAction.RowSelect;
            }

            for (int j = 0; j < KeyList.Length; j++)
            {
                // The captions come from DisplayTextList at the same index. Visible positions
                // start at 4, so with three keys the columns sit at positions 4, 5 and 6, after
                // the filter column and the user column.
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[KeyList[j] + "_BOOL"].Header.Caption = DisplayTextList[j];
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[KeyList[j] + "_BOOL"].Header.VisiblePosition = j+4;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[KeyList[j] + "_BOOL"].MinWidth = 90;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[KeyList[j] + "_BOOL"].MaxWidth = 90;
                multipleItemEditor1.UltraGrid.Rows.Band.Columns[KeyList[j] + "_BOOL"].Hidden = false;
            }

            // Set header tooltips for each column
            foreach (UltraGridColumn ugcHeader in multipleItemEditor1.UltraGrid.Rows.Band.Columns)
            {

                // Tooltips are set by column key for every column, hidden or not, so a key missing
                // from this grid simply gets none.
                switch (ugcHeader.Key)
                {
                    case "BQIRPC_BOOL":
                        ugcHeader.Header.ToolTipText = 
                            "A user who has the BQIRPC secondary menu option to " +
                            "access iCare.";
                        break;
                    case "BQIZACCESS_BOOL":
                    case "BQIUSER":
                        ugcHeader.Header.ToolTipText =
                            "Users with iCare Access: The list of RPMS users who" +
                            " have been given access\nto the iCare application by " +
                            "the Site (IT) Manager. See your Site Manager to\nrequest " +
                            "iCare access for other users.";
                        break;
                    case "BQIZCUSR_BOOL":
                        ugcHeader.Header.ToolTipText =
                            "A user who has signed on to iCare at least once.";
                        break;
                    case "BQIZMGR_BOOL":
                        ugcHeader.Header.ToolTipText =
                        "Package Manager: The Package Manager has the ability to " +
                            "designate other\nusers as Care Mgmt Editors and/or " +
                            "Taxonomy Editors and/or Package Managers.\n" +
                            "Package Managers have all read/write access as defined " +
                            "for other user levels.";
                        break;
                    case "BQIZCMED_BOOL":
                        ugcHeader.Header.ToolTipText =
                            "Editor: The Care Management Editors have read/write access " +
                            "to: 1) PCC\nHistorical Data Entry; 2) Care Management data entry" +
                            "/edit, to include HMS\n(BKM), CMS (ACM) and Womens Health (BW); 3)" +
                            " Family History (Snapshot); 4) DSPM\nAdd/Edit providers to " +
                            "nationally-defined provider roles; and 5)Problem List.";
                        break;
                    case "EDIT_CANDIDATE_BOOL":
                        // The editor-candidate tooltip is set only when no entry of
                        // DisplayTextList equals "BQIZTXED".
                        bool bFound = false;
                        foreach (string dispText in DisplayTextList)
                        {
                            if (dispText == "BQIZTXED") bFound = true;
                        }
                        if (!bFound)
                        {
                            ugcHeader.Header.ToolTipText =
                                "Existing RPMS Editor Access: " +
                                "RPMS users with existing Editor or Manager level\n" +
                                "key(s) to at least one of the following case management applications:" +
                                " Case\n" +
                                "Management System (ACM), Diabetes Management System (BDM), HIV" +
                                " Management\n" +
                                "System (BKM), Immunization (BI), Patient Chart Problem List, and/or" +
                                " Womens Health.";
                        }
                        break;
                }
            }

            // Any column normally sorted
            multipleItemEditor1.UltraGrid.Rows.Band.SortedColumns.Add("BQIUSER", false);
            // Save later reads this column's ValueList as an UltraDropDown to turn user ids into
            // display names.
            iCareUtilities.ConvertCellValuestoColValueListItems(multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"]);

            // The manager rule is applied and committed before AcceptChanges, so editor flags
            // forced on at load time count as the unchanged baseline. Without this order,
            // HasUnsavedChanges would report edits as soon as the dialog opened.
            EnforceKeyRelations();
            multipleItemEditor1.UltraGrid.UpdateData();
            multipleItemEditor1.AcceptChanges();
            // Activating and selecting the first row gives keyboard navigation a starting cell. An
            // empty result leaves nothing active.
            if (multipleItemEditor1.UltraGrid.Rows.Count > 0)
            {
                multipleItemEditor1.UltraGrid.Rows[0].Activate();
                multipleItemEditor1.UltraGrid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Do any post-loading updates to make sure keys that have relationships
        /// are consistent
        /// </summary>
        private void EnforceKeyRelations()
        {
            // Applies the single-row rule to every grid row. It runs once after loading.
            foreach (UltraGridRow ugr in multipleItemEditor1.UltraGrid.Rows)
            {
                EnforceKeyRelations(ugr);
            }
        }
        
        /// <summary>
        /// Dis/allow key editing based on assigned keys
        /// </summary>
        /// <param name="ugr"></param>
        private void EnforceKeyRelations(UltraGridRow ugr)
        {
            // for all rows, if manager==1, then don't allow editing of 
            // care mgmt editor access key (it is implicitly included in
            // the access provided by a care mgmt editor)
            if (this.multipleItemEditor1.UltraGrid.Rows.Band.Columns.Exists("BQIZMGR_BOOL") &&
                this.multipleItemEditor1.UltraGrid.Rows.Band.Columns.Exists("BQIZCMED_BOOL"))
            {
                // Commits any pending cell edit, so the values read below reflect what the user
                // just clicked. The casts rely on InitGrid and the Add handler having stored real
                // booleans in both columns. Example: checking manager sets the editor checkbox to
                // true and locks it. Unchecking manager unlocks the editor checkbox but leaves it
                // checked.
                ugr.Update();
                if ((bool)ugr.Cells["BQIZMGR_BOOL"].Value)
                {
                    if ((bool)ugr.Cells["BQIZCMED_BOOL"].Value == false)
                    {
                        ugr.Cells["BQIZCMED_BOOL"].Value = true;
                    }
                    ugr.Cells["BQIZCMED_BOOL"].Activation = Activation.NoEdit;
                    ugr.Update();
                }
                else
                {
                    ugr.Cells["BQIZCMED_BOOL"].Activation = Activation.AllowEdit;
                    ugr.Update();
                }
            }
        }

        /// <summary>
        /// Determine if the changes list contains any information and return 
        /// true if so.
        /// </summary>
        /// <returns></returns>
        private bool HasUnsavedChanges()
        {
            // Pending cell edits are pushed to the data source first, so a checkbox clicked just
            // before closing still counts.
            multipleItemEditor1.UltraGrid.UpdateData();
            DataTable dtList = multipleItemEditor1.UpdateList;
            // A null change list means nothing to save. Otherwise the result turns true at the
            // first Added, Modified or Deleted row, and Unchanged rows are skipped.
            bool hasUnsavedChanges = (!(dtList == null));
            bool bResult = false;
            if(hasUnsavedChanges)
            {
                foreach (DataRow dr in dtList.Rows)
                {
                    // Only save added, modified, deleted rows
                    if (dr.RowState != DataRowState.Added && 
                        dr.RowState != DataRowState.Modified &&
                        dr.RowState != DataRowState.Deleted)
                    {
                        continue;
                    }
                    bResult = true;
                    break;
                }
            }
            return bResult;
        }

        #endregion

        #region Data Loading Methods (5) ------------------------------
        /// <summary>
        /// Use the existing change list in the control as a starting point
        /// to update items in RPMS. If RPMS indicates the save is successful,
        /// then the change list is cleared.
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            // The public path always asks for confirmation.
            return Save(true);
        }

        private bool Save(bool bConfPrompt)
        {   
            try
            {
                // The change list is scanned twice: first for added users with no key checked,
                // then to send each changed row. Layout is suspended for both passes and resumed
                // in the finally block.
                DataTable dt = multipleItemEditor1.UpdateList;
                this.SuspendLayout();
                this.multipleItemEditor1.UltraGrid.SuspendLayout();
                // warn about unassigned users and give opportunity to abort
                string missingUser = "";
                bool bAbort = false;
                foreach (DataRow dr in dt.Rows)
                {
                    if (UnassignedAdd(dr))
                    {
                        // The stored user value is an id. The display name is found by matching it
                        // against ValueMember in the drop-down's table, and "{Unknown}" is used
                        // when no row matches.
                        string user = iCareUtilities.RowToValStr(dr, "BQIUSER");
                        UltraDropDown uddUsers = (UltraDropDown)
                            this.multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"].ValueList;
                        DataView dv = (DataView)uddUsers.DataSource;
                        string userText = "{Unknown}";
                        foreach (DataRow drUserDisplay in dv.Table.Rows)
                        {
                            if (iCareUtilities.RowToValStr(drUserDisplay, uddUsers.ValueMember) == user)
                            {
                                userText = iCareUtilities.RowToValStr(drUserDisplay, uddUsers.DisplayMember);
                                break;
                            }
                        }
                        missingUser += userText + "\n";
                        bAbort = true;
                    }
                }
                if (bAbort)
                {
                    DialogResult dlgResult =
                    MessageBox.Show("The following users were added, but were not " +
                    "assigned security keys and therefore will not be saved: \n\n" +
                    missingUser, "Unassigned users", MessageBoxButtons.OKCancel);
                    // OK continues to the send loop, and Cancel returns false, so a closing form
                    // stays open. The finally block still disposes the progress box and resumes
                    // layout.
                    if (dlgResult == DialogResult.OK)
                    {
                        ; // continue with save
                    }
                    else
                    {
                        // Abort save processing
                        return false;
                    }

                }
                bool bSaveOK = true;
                dmb = new DMsgBox("Saving records to RPMS.. ", "Save records to RPMS");
                dmb.Show();
                dmb.Update();

                foreach (DataRow dr in dt.Rows)
                {
                    // Only save added, modified, deleted rows
                    if (dr.RowState != DataRowState.Added && 
                        dr.RowState != DataRowState.Modified &&
                        dr.RowState != DataRowState.Deleted)
                    {
                        continue;
                    }

                    // A failing row does not stop the loop, so later rows are still sent. Any
                    // failure leaves bSaveOK false.
                    if (!SaveRowToRPMS(dr))
                    {
                        bSaveOK = false;
                    }
                }
                // Changes are accepted only when every row succeeded. After a partial failure the
                // whole list stays pending, and a later Save sends the rows that succeeded again.
                if (bSaveOK)
                {
                    // clear the changelist, but not the already existing list
                    multipleItemEditor1.AcceptChanges();
                }
                return bSaveOK;
            }
            finally
            {
                // Runs on every return path, including the early Cancel exit, when dmb may still
                // hold a box from an earlier Save.
                if (dmb != null && !dmb.Disposing)
                {
                    dmb.Dispose();
                }
                this.ResumeLayout();
                this.multipleItemEditor1.UltraGrid.ResumeLayout();
            }
        }

        /// <summary>
        /// Given a newly added DataRow, determine if at least one security
        /// key check box has been checked.  Returns true if no keys were
        /// checked.
        /// </summary>
        /// <param name="drCheck"></param>
        /// <returns></returns>
        private bool UnassignedAdd(DataRow drCheck)
        {
            // must be a newly added row...
            if (!(drCheck.RowState == DataRowState.Added))
                return false;
            // scan all _BOOL columns for non-blank, non-zero, defined
            // values
            bool bOneKeySet = false;
            // Only visible _BOOL columns that represent an assignable key are checked. Sign-on
            // history, candidate flags and the BQIRPC flag are skipped. Example: a newly added
            // user with every role box unchecked returns true, and checking any one visible key
            // column returns false.
            foreach (UltraGridColumn col in
            this.multipleItemEditor1.UltraGrid.Rows.Band.Columns)
            {
                if (col.Hidden)
                {
                    continue;
                }
                if (!col.Key.Contains("_BOOL") ||
                    col.Key == "BQIZCUSR_BOOL" ||
                    col.Key == "EDIT_CANDIDATE_BOOL" ||
                    col.Key == "TAX_CANDIDATE_BOOL" ||
                    col.Key == "BQIRPC_BOOL")
                {
                    continue;
                }
                // since this is a select, no chance for dirty data
                if ((bool)drCheck[col.Key])
                {
                    bOneKeySet = true;
                    break;
                }
            }
            if (bOneKeySet)
                return false;
            return true;
        }

        /// <summary>
        /// Determines if any column in the current changelist has changed in value
        /// from it's original value.
        /// </summary>
        /// <param name="drCheck"></param>
        /// <returns></returns>
        private bool ChangedItemsExist(DataRow drCheck)
        {
            // Rows with no Original version, such as newly added rows, return false. Empty strings
            // and DBNull are treated as equal, so a value going from "" to DBNull is not a change.
            if (drCheck == null || !drCheck.HasVersion(DataRowVersion.Original))
                return false;
            // For every column, compare the original and current values
            bool result = false;
            foreach (DataColumn dc in drCheck.Table.Columns)
            {
                object origVal = drCheck[dc, DataRowVersion.Original];
                object currVal = drCheck[dc, DataRowVersion.Current];
                if (origVal.ToString() == string.Empty)
                    origVal = DBNull.Value;
                if (currVal.ToString() == string.Empty)
                    currVal = DBNull.Value;
                if (!origVal.Equals(currVal))
                {
                    result =true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Executes the given rpc for the given row.
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private bool SaveRowToRPMS(DataRow dr)
        {
            bool bResult = false;

            // The template has a "{BQIUSER}" token, which ReplaceTokenValues fills from the row.
            // The key=value pairs are appended after the trailing "^".
            string sParams = @"BQI UPDATE USER ROLES^{BQIUSER}^";
            string delim = string.Empty;
            string colKey = string.Empty;
            string colValues = string.Empty;

            // Substitute wild cards
            sParams = ReplaceTokenValues(dr, sParams);

            // For every column, concatenate the results in the format expected
            foreach (UltraGridColumn ugcUnknownType in
            this.multipleItemEditor1.UltraGrid.Rows.Band.Columns)
            {
                // Only visible _BOOL columns are sent. Hidden columns and the raw server key
                // columns are never sent. BQIZCUSR_BOOL and the filter column are skipped because
                // they show sign-on history and editor candidacy, not a role that can be assigned.
                if (ugcUnknownType.Hidden)
                {
                    continue;
                }
                // Skips hidden columns, columns without "_BOOL", the sign-on column and the filter
                // column, so only the visible role checkboxes are sent.
                if (!ugcUnknownType.Key.Contains("_BOOL")  ||
                    ugcUnknownType.Key=="BQIZCUSR_BOOL" || ugcUnknownType.Key == FilterColumnKey + "_BOOL")
                {
                    continue;
                }
                colKey = ugcUnknownType.Key;
                // Check for date types
                if (dr.Table.Columns[colKey].DataType == typeof(DateTime))
                {
                    if (colKey.Contains("DATETIME"))
                    {
                        colValues = iCareUtilities.RowToValDT(dr, colKey).ToString(
                        iCareUtilities.DateTimeDispFormat());
                    }
                    else
                    {
                        colValues = iCareUtilities.RowToValDT(dr, colKey).ToString(
                        iCareUtilities.DateDispFormat());
                    }
                }
                else if (dr.Table.Columns[colKey].DataType == typeof(bool))
                {
                    if ((bool)dr[colKey])
                    {
                        colValues = "Y";
                    }
                    else
                    {
                        colValues = "N";
                    }

                }
                else
                {
                    colValues = iCareUtilities.RowToValStr(dr, colKey);
                }
                // Add delimiter before every entry except the 1st one
                delim = delim == string.Empty ? string.Empty : "\u001C";
                delim = delim + colKey + "=" + colValues;
                sParams += delim;
            }

            if (sParams.Contains("\n"))
            {
                sParams = sParams.Replace("\n", "\n");
            }
            if (sParams.Contains("_BOOL"))
            {
                sParams = sParams.Replace("_BOOL", "");
            }
            // Execute the rpc and validate results
            DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable(sParams, "tmp_Result");
            // Success needs a first result row whose RESULT is "1". Any other RESULT shows its MSG
            // and returns false. An empty result returns false without a message, and Save still
            // counts that as a failure.
            if (dtResult.Rows.Count > 0)
            {
                DataRow drResults = dtResult.Rows[0];
                if (iCareUtilities.RowToValStr(drResults, "RESULT") != "1")
                {
                    MessageBox.Show(this, "Unable to " + (dr.RowState == DataRowState.Deleted ?
                    "delete" : "save") + " the record successfully to RPMS.\n\n" +
                    "The reported problem is: " + iCareUtilities.RowToValStr(drResults, "MSG"),
                    string.Empty, MessageBoxButtons.OK);
                    return false;
                }
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Given an RPC string that may contain tokens representing SQL column values,
        /// substitute these token names with actual values.
        /// Example formats for replacement tokens:
        ///  {NOW}
        ///  {DUZ(2)}
        ///  {TRANSTYPE}
        ///  {COLUMNNAME}  The value of column name in the given record.
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strSource"></param>
        public string ReplaceTokenValues(DataRow dr, string strSource)
        {
            // Example: "BQI UPDATE USER ROLES^{BQIUSER}^" splits on '{' into "BQI UPDATE USER
            // ROLES^" and "BQIUSER}^". Only the second has a '}', giving key "BQIUSER". Replace
            // changes every occurrence of "{BQIUSER}" at once. Tokens that are neither named cases
            // nor columns are left as written.
            string strResult = strSource;

            char[] chSep = {'{'};
            string[] strTokens = strSource.Split(chSep);
            // Search the source string for potential tokens.
            foreach (string strToken in strTokens)
            {
                char[] charSep ={ '}' };
                string[] strTokenParts = strToken.Split(charSep);
                // Not a token, go to the next one...
                if (strTokenParts.Length < 2)
                {
                    continue;
                }

                // Substitute known tokens
                string strKey = strTokenParts[0];
                switch (strKey)
                {
                    case "NOW":
                        // Server date/time
                        strResult = strResult.Replace("{" + strKey + "}", iCareUtilities.GetServerDateNoon().ToString(
                        iCareUtilities.DateTimeDispFormat()));
                        break;
                    case "DUZ(2)":
                        // Duz(2) for security key access
                        strResult = strResult.Replace("{" + strKey + "}",
                            iCareDocumentManager.Current.ConnectInfo.DUZ2);
                        break;
                    case "TRANSTYPE":
                        // The transaction type is "A" for added rows, "D" for deleted rows and "E"
                        // for all other states.
                        switch(dr.RowState)
                        {
                            case DataRowState.Added:
                                strResult = strResult.Replace("{" + strKey + "}", "A");
                                break;
                            case DataRowState.Deleted:
                                strResult = strResult.Replace("{" + strKey + "}", "D");
                                break;
                            default:
                                strResult = strResult.Replace("{" + strKey + "}", "E");
                                break;
                        }

                        break;
                    default:
                        // Substitute with column value, if a valid column name
                        if (dr.Table.Columns.Contains(strKey))
                        {
                            string strSubVal = "";
                            // A deleted row's Current values cannot be read, so its Original value
                            // is used instead.
                            if (dr.RowState == DataRowState.Deleted)
                            {
                                strSubVal = dr[strKey, DataRowVersion.Original].ToString();
                            }
                            else
                            {
                                strSubVal = iCareUtilities.RowToValStr(dr, strKey);
                            }
                            strResult = strResult.Replace("{" + strKey + "}", strSubVal);
                        }
                        break;
                }
            }
            return strResult;
        }

        #endregion

        #region Event Handlers ---------------------------------------
        /// <summary>
        /// Additional setup for the grid; handler for InitializeLayout event 
        /// </summary>
        private void UltraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // The value list has only a "Y" item, drawn as the check image. Blank values match no
            // item and show empty, so the two flag columns display an icon only for users flagged
            // "Y".
            ValueList valueListIcons = e.Layout.ValueLists.Add("Icons");
            valueListIcons.DisplayStyle = ValueListDisplayStyle.Picture;
            ValueListItem itemYes = valueListIcons.ValueListItems.Add("Y", "Yes");
            itemYes.Appearance.Image = imageListUserRoles.Images["SuccessComplete.bmp"];
            itemYes.Appearance.ImageVAlign = VAlign.Top;
            e.Layout.Bands[0].Columns[FilterColumnKey + "_BOOL"].ValueList = valueListIcons;
            e.Layout.Bands[0].Columns["BQIRPC_BOOL"].ValueList = valueListIcons;
            
        }

        #region Toolbar Event Handlers ------------------------------
        /// <summary>
        /// Check for changes before allowing a layout switch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DUserRoles_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // For the "Filter" tool the drop-down opens at once when nothing is pending. Yes opens
            // it only after a successful Save. No opens it and keeps the edits pending. Cancel
            // keeps it closed.
            switch (e.Tool.Key)
            {
                // Check for changes before switching layouts
                case "Filter":
                    bool bChanged = HasUnsavedChanges();
                    if (!bChanged)
                    {
                        break;
                    }
                    DialogResult dlgResult =
                        MessageBox.Show("You have user access changes pending." +
                        "\n\nDo you want to save to RPMS now?",
                        "Save to RPMS?", MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // Save, then close if successful
                    if (dlgResult == DialogResult.Yes)
                    {
                        if (!Save())
                        {
                            e.Cancel = true;
                            return;
                        }
                    } // Close w/out saving
                    else if (dlgResult == DialogResult.No)
                    {
                        return;
                    }
                    else // Cancel closing form
                    {
                        e.Cancel = true;
                        return;
                    }

                    break;
            }
        }

        /// <summary>
        /// There is a bug (I think) in the filter drop down control that is 
        /// causing a programmatic exception if the "(Custom)" menu item is 
        /// clicked based on code somewhere else (that no longer gets hit when
        /// that condition occurs).  We will just remove if from the displayed
        /// options.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugd_BeforeRowFilterDropDown(object sender, BeforeRowFilterDropDownEventArgs e)
        {
           // If a column is used, we know it should be a valuelist
           if (e.Column.ValueList != null)
           {
              // Iterate through the list until the option is found
              for (int i = 0; i < e.ValueList.ValueListItems.Count; i++)
              {
                 // Remove the (Custom) menu option; FogBUGz 196
                 if (e.ValueList.ValueListItems[i].DataValue.ToString() == "(Custom)")
                 {
                    e.ValueList.ValueListItems.RemoveAt(i);
                    break;
                 }
              }
           }
        }

        /// <summary>
        /// Responds to clicks on toolbar buttons corresponding to editor buttons 
        /// (now, replace, add, etc)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UltraToolBarManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Help":
                    // Help shows a fixed explanation of who may be listed.
                    MessageBox.Show("The users displayed on this list have been given basic access "+
                        "to the iCare application by your Site (IT) Manager. "+
                        "You cannot give Editor "+
                        "or Package Manager access to iCare to a user who doesn't "+
                        "have basic access. See your Site Manager to request basic iCare access for "+
                        "other users.");
                    return;
                // Show lookup for users
                case "Add":
                    // The edit form supplies the field-definition RPC text. The first row of that
                    // RPC's result names the table and screen for the user lookup, and the lookup
                    // dialog is what the user sees.
                    DGenEditForm dGenEditForm = new DGenEditForm();
                    dGenEditForm.Text = "User selection";
                    dGenEditForm.GenEditControl.FormEditMode =
                        DGenEdit.FormEditModes.ReportParameterEntry;
                    dGenEditForm.GenEditControl.ExternalRPCText.FormType =
                        "User Lookup";
                    dGenEditForm.GenEditControl.ExternalRPCText.FieldDefinitionCall =
                        "BQI GET VFILE DISPLAY^User Lookup^R";
                    DataTable dtAllDef =
                            iCareDocumentManager.Current.RPMSDataTable(
                            dGenEditForm.GenEditControl.ExternalRPCText.FieldDefinitionCall,
                            "tmp_AllDef");
                    string tblScreen = iCareUtilities.RowToValStr(dtAllDef.Rows[0], "TABLE_SCREEN");
                    string tblName = iCareUtilities.RowToValStr(dtAllDef.Rows[0], "TABLE");
                    DTableLookup dLookup = new DTableLookup(tblScreen, tblName, 
                        string.Empty, false, "Select a user to add");
                    dLookup.EnableClearButton = false;
                    if (dLookup.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    ArrayList al = dLookup.LookupResults;
                    // Only a single selected user is handled. Cancelling the lookup, picking
                    // nothing or picking several users adds nobody, and so does a blank id.
                    if (al.Count == 1)
                    {
                        UltraGridRow ugr = (UltraGridRow)al[0];
                        string userSelect = iCareUtilities.UGCToStr(ugr, "IEN");
                        if (string.IsNullOrEmpty(userSelect)) return;
                        // Make sure the user is not already in the list
                        bool bUserAlreadyInList = false;
                        // The check runs against the whole bound table, not the filtered view, so
                        // a user hidden by a row filter is still found.
                        foreach (DataRow drUser in 
                            ((DataView)multipleItemEditor1.UltraGrid.DataSource).Table.Rows)
                        {
                            if (iCareUtilities.RowToValStr(drUser, "BQIUSER") == userSelect)
                            {
                                bUserAlreadyInList = true;
                                break;
                            }
                        }
                        if (bUserAlreadyInList)
                        {
                            MessageBox.Show("The selected user is already in the list.");
                            return;
                        }

                        string strSQL = "BQI GET USER ROLES^" + userSelect;
                        DataTable dtSelected = iCareDocumentManager.Current.RPMSDataTable(strSQL,
                            "Single User Roles");
                        foreach (DataRow dr in dtSelected.Rows)
                        {
                            // The row is marked Added before ImportRow copies it in with that
                            // state, so the new user counts as an unsaved change and goes through
                            // Save's unassigned-user warning.
                            dr.SetAdded();
                            ((DataView)multipleItemEditor1.UltraGrid.DataSource).Table.ImportRow(dr);
                        }
                        iCareUtilities.ConvertCellValuestoColValueListItems(
                            multipleItemEditor1.UltraGrid.Rows.Band.Columns["BQIUSER"]);
                        
                        multipleItemEditor1.UltraGrid.UpdateData();
                        
                        // Set bool columns
                        foreach (DataRow drSelected in dtSelected.Rows)
                        {
                            // Find in the changelist row the user was added to
                            foreach (DataRow drAdd in 
                                ((DataView)multipleItemEditor1.UltraGrid.DataSource).Table.Rows)
                            {
                                string userKey = iCareUtilities.RowToValStr(drSelected, "BQIUSER");
                                string[] userName;
                                if (userKey.Contains("\u001C"))
                                {
                                    userName = userKey.Split(new Char[] { '\u001C' });
                                    userKey = userName[0];
                                }
                                if (userKey == iCareUtilities.RowToValStr(drAdd, "BQIUSER"))
                                {
                                    foreach (string key in KeyList)
                                    {
                                        drAdd[key + "_BOOL"] = (drAdd[key].ToString() == "Y");
                                    }
                                    if(drAdd.Table.Columns.Contains("EDIT_CANDIDATE_BOOL")) drAdd["EDIT_CANDIDATE_BOOL"] = (drAdd["EDIT_CANDIDATE"].ToString() == "Y") ? "Y" : "";
                                    if(drAdd.Table.Columns.Contains("TAX_CANDIDATE_BOOL")) drAdd["TAX_CANDIDATE_BOOL"] = (drAdd["TAX_CANDIDATE"].ToString() == "Y") ? "Y" : "";
                                    drAdd["BQIRPC_BOOL"] = (drAdd["BQIRPC"].ToString() == "Y") ? "Y" : "";
                                }
                            }
                        }
                        
                        // The sort is refreshed so that the imported row moves to its place among
                        // the sorted users.
                        this.multipleItemEditor1.UltraGrid.Rows.Band.SortedColumns.RefreshSort(false);

                        // Find the row/be sure it is displayed
                        foreach (UltraGridRow r in multipleItemEditor1.UltraGrid.Rows.GetFilteredInNonGroupByRows())
                        {
                            if (iCareUtilities.UGCToStr(r, "BQIUSER") == userSelect)
                            {

                                multipleItemEditor1.UltraGrid.Selected.Rows.Clear();
                                r.Activate();
                                r.Selected = true;
                            }
                        }
                    }
                    break;
            }
        }
        #endregion

        private void DUserRoles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With nothing pending, DialogResult becomes OK and the form closes. With changes
            // pending and the OK button pressed, Save runs without a prompt. Any other close, such
            // as Cancel or the window's close box, asks Yes/No/Cancel first. A failed or aborted
            // Save cancels the close so the edits stay on screen.
            bool bChanged = HasUnsavedChanges();
            if (!bChanged)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult dlgResult;
                if (DialogResult == DialogResult.OK)
                {
                    dlgResult = DialogResult.Yes;
                }
                else
                {
                    dlgResult =
                    MessageBox.Show("You have user access changes pending." +
                    "\n\nDo you want to save to RPMS now?",
                    "Save to RPMS?", MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }
                // Save, then close if successful
                if (dlgResult == DialogResult.Yes)
                {
                    if (!Save())
                    {
                        e.Cancel = true;
                    }
                }    
                // Close w/out saving
                else if (dlgResult == DialogResult.No)
                {
                    // Cancel the changes or we'll get a prompt
                    DialogResult = DialogResult.OK;
                }
                else // Cancel closing form
                {
                    e.Cancel = true;
                }
            }
        }

        private void ubtnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form. FormClosing then sees OK and saves
            // pending changes without asking.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Component Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Frees the designer container and the image list it owns, and then the form's own
            // resources.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DUserRoles));
            iCareControlLibrary1.ExternalRPCText externalRPCText1 = new iCareControlLibrary1.ExternalRPCText();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.imageListUserRoles = new System.Windows.Forms.ImageList(this.components);
            this.multipleItemEditor1 = new iCareControlLibrary1.MultipleItemEditor();
            this.SuspendLayout();
            // 
            // ubtnOK
            // 
            this.ubtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubtnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnOK.Location = new System.Drawing.Point(429, 324);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(75, 23);
            this.ubtnOK.TabIndex = 1;
            this.ubtnOK.Text = "OK";
            this.ubtnOK.Click += new System.EventHandler(this.ubtnOK_Click);
            // 
            // ubtnCancel
            // 
            this.ubtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnCancel.Location = new System.Drawing.Point(510, 324);
            this.ubtnCancel.Name = "ubtnCancel";
            this.ubtnCancel.Size = new System.Drawing.Size(75, 23);
            this.ubtnCancel.TabIndex = 2;
            this.ubtnCancel.Text = "Cancel";
            // 
            // imageListUserRoles
            // 
            this.imageListUserRoles.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListUserRoles.ImageStream")));
            this.imageListUserRoles.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListUserRoles.Images.SetKeyName(0, "SuccessComplete.bmp");
            this.imageListUserRoles.Images.SetKeyName(1, "Help.bmp");
            // 
            // multipleItemEditor1
            // 
            this.multipleItemEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.multipleItemEditor1.DataSource = null;
            this.multipleItemEditor1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.multipleItemEditor1.DropDownEditorButton = null;
            externalRPCText1.DeleteDataCall = "";
            externalRPCText1.FieldDefinitionCall = "";
            externalRPCText1.FieldDefinitionFilter = "";
            externalRPCText1.FormType = "";
            externalRPCText1.LoadDatatoEditCall = "";
            externalRPCText1.SaveDataCall = "";
            this.multipleItemEditor1.ExternalRPCText = externalRPCText1;
            this.multipleItemEditor1.Location = new System.Drawing.Point(0, 0);
            this.multipleItemEditor1.Name = "multipleItemEditor1";
            this.multipleItemEditor1.ReadOnly = false;
            this.multipleItemEditor1.ShowOKCancel = false;
            this.multipleItemEditor1.Size = new System.Drawing.Size(597, 310);
            this.multipleItemEditor1.SubDefDataTable = null;
            this.multipleItemEditor1.TabIndex = 0;
            this.multipleItemEditor1.UltraTextEditor = null;
            // 
            // DUserRoles
            // 
            this.AcceptButton = this.ubtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ubtnCancel;
            this.ClientSize = new System.Drawing.Size(597, 359);
            this.Controls.Add(this.ubtnCancel);
            this.Controls.Add(this.ubtnOK);
            this.Controls.Add(this.multipleItemEditor1);
            this.Name = "DUserRoles";
            this.Text = "iCare User Access Roles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DUserRoles_FormClosing);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
