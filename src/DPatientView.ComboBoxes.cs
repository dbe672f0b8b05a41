/*
 * Builds the patient register's data-entry controls at run time from definition rows that carry
 * fields such as CODE, TABLE, REQ_OPT and DISPLAY_COLUMN. The controls are collapsible group
 * boxes, four-column layout panels, labels, drop-down lists and a multi-row grid editor. Drop-down
 * lists take their items from tables cached in m_dsPatientView or fetched through the document
 * manager, get a blank first row, and bind SelectedValue to bsRegData. Each list and grid editor
 * keeps its definition row in Tag, and the validating and selection handlers read it back to find
 * required flags, linked validation fields, fields to clear and triggers. The height and search
 * handlers assume the nesting group box, then its Panel, then a DBLayoutPanel holding the
 * controls.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using iCareControlLibrary1;

namespace GalvoZa.iCare
{
    public partial class DPatientView : Form
    {
        /// <summary>
        /// Creates a collapsed group box docked to the top whose caption keeps the given text while
        /// its Name has spaces replaced, e.g. "Lab Results" gives Text "Lab Results" and Name
        /// "Lab_Results"; an empty name becomes "General" for both.
        /// </summary>
        DBUltraExpandableGroupBox CreateDBUltraExpandableGroupBox(
                string strName, int iTabIndex)
        {
            if (strName.Length == 0)
                strName = "General";
            // The caption is captured before the underscore replacement below, so only the control
            // Name loses its spaces.
            string strCaption = strName;

            DBUltraExpandableGroupBox ugbReturn = new DBUltraExpandableGroupBox();
            ugbReturn.Dock = DockStyle.Top;
            ugbReturn.Location = new System.Drawing.Point(0, 0);

            if (strName.Contains(" "))
                strName = strName.Replace(' ', '_');

            ugbReturn.Name = strName;
            ugbReturn.TabIndex = iTabIndex;
            ugbReturn.Text = strCaption;
            ugbReturn.HeaderAppearance.FontData.Name = "Microsoft Sans Serif";
            ugbReturn.Appearance.BorderColor = Color.Black;
            ugbReturn.HeaderAppearance.FontData.SizeInPoints = 10F;
            // Starting collapsed means the ExpandedStateChanged handler below sets the height the
            // first time the user opens the box.
            ugbReturn.Expanded = false;

            // Every group box made here shares one handler, which finds the box through sender.
            ugbReturn.ExpandedStateChanged 
                += new EventHandler(DBUltraExpandableGroupBox_ExpandedStateChanged);

            return ugbReturn;
        }
        
        /// <summary>
        /// Resizes a group box after it opens or closes, using a fixed 24 pixel allowance for the
        /// header row.
        /// </summary>
        void DBUltraExpandableGroupBox_ExpandedStateChanged(object sender, EventArgs e)
        {
            int iHeight = 24;//for layoutpanel
           DBUltraExpandableGroupBox ugb = (DBUltraExpandableGroupBox) sender;
            if (ugb.Expanded)
            {
                // When expanded, the height comes from the first control in the box's panel, which
                // must exist; e.g. a layout panel 300 pixels tall gives 24 + 300 = 324.
                iHeight = iHeight + ugb.Panel.Controls[0].Size.Height;
                
            }
            else
                iHeight = iHeight + +ugb.Height;
            ugb.Height = iHeight;
            ugb.Refresh();
            
        }
        
        /// <summary>
        /// Creates an auto-sizing, top-docked table layout with one row and four columns; an empty
        /// name becomes "General", and the Name is "dblp" plus the name with spaces turned into
        /// underscores.
        /// </summary>
        DBLayoutPanel CreateDBLayoutPanel(string strName, int iTabIndex)
        {
            if (strName.Length == 0)
                strName = "General";
            string strCaption = strName;

            DBLayoutPanel dblpReturn = new DBLayoutPanel();
            dblpReturn.AutoSize = true;

            // GrowAndShrink lets the panel follow the size of the controls added later, so the
            // group-box handler can read a meaningful height from it.
            dblpReturn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            #region the screen has been modified to have the following tab orders.

            dblpReturn.CausesValidation = false;
            dblpReturn.ColumnCount = 4;
            // The widths alternate narrow and wide as percentages of the panel, e.g. on an 800
            // pixel panel the columns are 120, 280, 120 and 280 pixels.
            dblpReturn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            dblpReturn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            dblpReturn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            dblpReturn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            dblpReturn.Dock = DockStyle.Top;
            dblpReturn.Location = new System.Drawing.Point(0, 0);
            if (strName.Contains(" "))
                strName = strName.Replace(' ', '_');
            dblpReturn.Name = "dblp" + strName;
            dblpReturn.RowCount = 1;
            dblpReturn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            dblpReturn.Size = new System.Drawing.Size(0, 0);
            dblpReturn.TabIndex = 4;
            #endregion

            return dblpReturn;
        }

        /// <summary>
        /// Creates a bold, auto-sized, left-anchored label named "lbl" plus the given name, showing
        /// strLabel.
        /// </summary>
        Label CreateLabel(string strName, string strLabel)
        {
            Label lblReturn = new Label();

            lblReturn.Name = "lbl" + strName;
            lblReturn.AutoSize = true;
            lblReturn.Height = 20; 
            lblReturn.Text = strLabel;
            lblReturn.Anchor = AnchorStyles.Left;
            lblReturn.BackColor = Color.Transparent;

            lblReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            
            return lblReturn;
        }

        #region Controls
        /// <summary>
        /// Builds a drop-down list for one definition row, filled either from a lookup table (TABLE
        /// set) or from a choice list for the PCC type and code (TABLE empty), and binds its
        /// SelectedValue to the register data member named by CODE.
        /// </summary>
        ComboBox CreateComboBox(int iTabIndex, bool bRequired, string strPCCType, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strTable = iCareUtilities.RowToValStr(drVFile, "TABLE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");

            // The combo is named by the field CODE, which is also the name GetControl and the
            // HELP_ASSOC search look for.
            ComboBox cboReturn = new ComboBox();
            cboReturn.Name = strCode;
            cboReturn.Size = new Size(220, 20);
            cboReturn.TabIndex = iTabIndex;
            // Keeping the definition row in Tag is what lets the validating and selection handlers
            // find REQ_OPT, VALIDATION, CLEAR_FIELDS and triggers later.
            cboReturn.Tag = drVFile;
            cboReturn.Anchor =  AnchorStyles.Left ;
            cboReturn.FormattingEnabled = true;
            cboReturn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            cboReturn.AutoCompleteMode = AutoCompleteMode.Append;
            cboReturn.AutoCompleteSource = AutoCompleteSource.ListItems;
            // DropDownList style stops free text, so the bound value is always one of the list's
            // IEN or CHOICE_CODE values, or null for the blank row.
            cboReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboReturn.MaxDropDownItems = 10;//set max dropdown items to 10

            DataTable dtData;
            DataRow drBlankRow;
            #region Selection Lists

            if (strTable != string.Empty)
            {

                // Table "200" is served from the shared "Users" table: fetched from the global
                // store once and cached in the dataset, then copied so the blank row added below
                // never enters the cached table.
                if (strTable == "200")
                {
                    if (this.m_dsPatientView.Tables.IndexOf("Users") == -1)
                    {
                        //Get from global
                        dtData = iCareUtilities.RPMSGetGlobalTable("Users",false).Copy();
                        this.m_dsPatientView.Tables.Add(dtData.Copy());
                    }
                    else
                        dtData = this.m_dsPatientView.Tables["Users"].Copy();
                    // Filter the user list by only showing the users that are set to be 'P'rovider
                    if (iCareUtilities.RowToValStr(drVFile,"PROV_SCREEN") == "Y")
                    {
                        // The filter is applied to the copy's default view, which is the view that
                        // becomes the combo's DataSource.
                        dtData.DefaultView.RowFilter = "PROVIDER = 'P'";
                    }
                }
                else 
                {
                    // TABLE_PRELOAD "N" gives an empty list with just the IEN and Column1 columns,
                    // and any table of that name already in the dataset is removed and disposed so
                    // the empty one takes its place.
                    if (iCareUtilities.RowToValStr(drVFile, "TABLE_PRELOAD") == "N")
                    {
                        dtData = new System.Data.DataTable(strTable);
                        dtData.Columns.Add("IEN");
                        dtData.Columns["IEN"].AllowDBNull = true;
                        dtData.Columns.Add("Column1");
                        if (this.m_dsPatientView.Tables.Contains(strTable))
                        {
                            DataTable tbl = this.m_dsPatientView.Tables[strTable];
                            this.m_dsPatientView.Tables.Remove(strTable);
                            tbl.Dispose();
                        }
                        this.m_dsPatientView.Tables.Add(dtData.Copy());
                    }
                    else
                    {
                        //check if the data was pre-loaded in the register.
                        if (!this.m_dsPatientView.Tables.Contains(strTable))
                        {
                            // Otherwise the table is fetched from the back end only when the
                            // dataset does not already hold it, and the cached table is added
                            // once; later calls use a copy of it.
                            string strSql = "BQI GET VFILE TABLE^" + strTable;
                            dtData = iCareDocumentManager.Current.RPMSDataTable(strSql, strTable);

                            this.m_dsPatientView.Tables.Add(dtData.Copy());
                        }
                        else
                        {
                            dtData = this.m_dsPatientView.Tables[strTable].Copy();
                        }
                    }
                }

                // A blank first row with an empty Column1 and a null IEN lets the user pick no
                // value; it maps to the DBNull that the register row is given below.
                drBlankRow = dtData.NewRow();
                drBlankRow["Column1"] = string.Empty;
                drBlankRow.Table.Columns["IEN"].AllowDBNull = true;
                drBlankRow["IEN"] = DBNull.Value;

                // The blank row is marked as a provider so it passes the "PROVIDER = 'P'" filter
                // set above for screened user lists.
                if (drBlankRow.Table.Columns.Contains("PROVIDER"))
                {
                    drBlankRow["PROVIDER"] = "P";
                }
                
                dtData.Rows.InsertAt(drBlankRow, 0);

                // Set Sort and PrimaryKey

                if (dtData.PrimaryKey == null)
                {
                    // When the table has no key, Column1 becomes the key, so display texts must be
                    // unique and non-null, the blank row's empty text included.
                    DataColumn dc = dtData.Columns["Column1"];
                    DataColumn[] acPrimaryKeyColumns = new DataColumn[1];
                    acPrimaryKeyColumns[0] = dc;
                    dtData.PrimaryKey = acPrimaryKeyColumns;
                }

                // BKMDCAT keeps the order in which rows arrive; every other list is sorted by
                // display text, which leaves the empty blank row first.
                if (strCode != "BKMDCAT")
                    dtData.DefaultView.Sort = "Column1";

                cboReturn.DisplayMember = "Column1";
                cboReturn.ValueMember = "IEN";
                cboReturn.DataSource = dtData.DefaultView;
            }
            else
            {
                // A choice list is asked for by PCC type and code, e.g. type "X" and code "Y"
                // gives "BQI GET VFILE CHOICE^X^Y"; strTable is empty here, so the returned table
                // name is empty too.
                string strSql;
                strSql = "BQI GET VFILE CHOICE^"
                    + strPCCType + "^" + strCode;

                dtData = iCareDocumentManager.Current.RPMSDataTable(strSql,strTable);

                // As with lookup tables, a blank row with an empty text and a null code is put
                // first, and CHOICE_CODE becomes the key when there is none.
                drBlankRow = dtData.NewRow();
                drBlankRow["CHOICE_TEXT"] = string.Empty;
                drBlankRow.Table.Columns["CHOICE_CODE"].AllowDBNull = true;
                drBlankRow["CHOICE_CODE"] = DBNull.Value;
                dtData.Rows.InsertAt(drBlankRow, 0);

                // Set Sort and PrimaryKey

                if (dtData.PrimaryKey == null)
                {
                    DataColumn dc = dtData.Columns["CHOICE_CODE"];
                    DataColumn[] acPrimaryKeyColumns = new DataColumn[1];
                    acPrimaryKeyColumns[0] = dc;
                    dtData.PrimaryKey = acPrimaryKeyColumns;
                }

                if (strCode != "BKMDCAT")
                    dtData.DefaultView.Sort = "CHOICE_TEXT";

                cboReturn.DisplayMember = "CHOICE_TEXT";
                cboReturn.ValueMember = "CHOICE_CODE";
                cboReturn.DataSource = dtData.DefaultView;
            }
            #endregion
            // For lookup-table combos, an empty register value is turned into DBNull so the
            // binding selects the blank row, whose IEN is null, instead of finding no match.
            if (strTable != string.Empty)
            {
                // This expects the "RegisterData" table to be loaded with at least one row before
                // any table-backed combo is built.
                DataRow drRegister = this.m_dsPatientView.Tables["RegisterData"].Rows[0];
                
                if (iCareUtilities.RowToValStr(drRegister, strCode) == string.Empty)
                {
                    drRegister[strCode] = DBNull.Value;
                }
            }

            // The binding writes the selected IEN or CHOICE_CODE straight into the register data
            // column named by the field CODE.
            cboReturn.DataBindings.Add("SelectedValue"
                , this.bsRegData, iCareUtilities.RowToValStr(drVFile, "CODE"));

            // Sizing runs after DataSource is set, because it measures the items of that source.
            setWidthForDropDown(cboReturn);
            cboReturn.SelectedIndexChanged += new EventHandler(this.OnComboBox_SelectedIndexChanged);
            cboReturn.Validating += new System.ComponentModel.CancelEventHandler(this.OnComboBox_Validating);

            return cboReturn;
        }
        
        /// <summary>
        /// Cancels leaving the combo when a required value is missing, when any field named in
        /// VALIDATION is empty, or when the back-end validation does not return a single passing
        /// row; each case sets an error message on the combo.
        /// </summary>
        void OnComboBox_Validating(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            ComboBox cboTarget = (ComboBox)sender;
            DataRow drVFile = (DataRow)cboTarget.Tag;

            // A required field's SelectedValue can't be null or empty
            if (iCareUtilities.RowToValStr(drVFile, "REQ_OPT") == "R" &&
                (cboTarget.SelectedValue == null ||
                string.IsNullOrEmpty(cboTarget.SelectedValue.ToString())))
            {
                // REQ_OPT "R" marks a required field; the blank row yields a null or empty
                // SelectedValue and is rejected here.
                this.errorProvider1.SetError(cboTarget,
                    "A value is required in this field");
                e.Cancel = true;
                return;
            }
            else
            {
                this.errorProvider1.SetError(cboTarget, null);

                // Run any Association Validation
                if (!string.IsNullOrEmpty(
                    iCareUtilities.RowToValStr(drVFile, "VALIDATION")))
                {
                    // The request is "BQI VFILE DATA VALIDATION^" plus VFILE_NUMBER and "^", then
                    // "name=value" pairs joined by the \x1C separator; e.g. VALIDATION "A;B" with
                    // values 1 and 2 gives "...^A=1", \x1C, "B=2".
                    StringBuilder sb = new StringBuilder(
                    "BQI VFILE DATA VALIDATION^");
                    sb.Append(iCareUtilities.RowToValStr(
                        drVFile, "VFILE_NUMBER") + "^");

                    string strValidation
                        = iCareUtilities.RowToValStr(drVFile, "VALIDATION");

                    string[] astrValidations =
                        strValidation.Split(';');

                    int iInc = 0;
                    string strDisplayAssociate = string.Empty;
                    // Each listed field is read from its control in pnlRegDataFill when one
                    // exists, otherwise from the hidden field values.
                    foreach (string strFieldName in astrValidations)
                    {
                        // Find Association Control

                        if (iInc > 0)
                            sb.Append('\x1C');

                        string strFieldValue;
                        Control ctlAssociated =
                            GetControl(this.pnlRegDataFill, strFieldName);

                        if (ctlAssociated != null)
                        {
                            strFieldValue
                                = GetControlValue(ctlAssociated);
                        }
                        else
                        {
                            strFieldValue =
                                GetHiddenFieldValue(strFieldName);
                        }

                        // Test if no value
                        if (string.IsNullOrEmpty(strFieldValue))
                        {
                            // The message names each empty linked field by its DISPLAY_COLUMN,
                            // comma-separated. The name is read from the control's Tag; a
                            // hidden field with no control is named by its field code.
                            if (strDisplayAssociate == string.Empty)
                            {
                                strDisplayAssociate
                                    = "Please enter values for the following fields: " +
                                    (ctlAssociated != null ? iCareUtilities.RowToValStr((DataRow)ctlAssociated.Tag, "DISPLAY_COLUMN") : strFieldName);
                            }
                            else
                            {
                                strDisplayAssociate = strDisplayAssociate + ',' +
                                (ctlAssociated != null ? iCareUtilities.RowToValStr((DataRow)ctlAssociated.Tag, "DISPLAY_COLUMN") : strFieldName); 
                            }
                        }

                        // The pair is appended even when the value is empty; no request is sent in
                        // that case, because the empty-field check below cancels first.
                        sb.Append(strFieldName + "=" + strFieldValue);
                        iInc += 1;
                    }
                    // All linked fields are checked before cancelling, so one message lists every
                    // empty field, e.g. "Please enter values for the following fields: Date,Site".
                    if (!String.IsNullOrEmpty(strDisplayAssociate))
                    {
                        this.errorProvider1.SetError(cboTarget, strDisplayAssociate);
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        this.errorProvider1.SetError(cboTarget, null);
                    }

                    // Execute the RPMS Lookup
                    if (!string.IsNullOrEmpty(iCareUtilities.RowToValStr(drVFile, "VALID_INPUT")))
                    {
                        // The lookup runs only when VALID_INPUT is set; without it, filled linked
                        // fields are enough to pass.
                        DataTable dt = this.DocManager.RPMSDataTable(sb.ToString(), "dtValidate");

                        // Exactly one result row is expected; none or several is treated as a
                        // validation failure.
                        if (dt.Rows.Count != 1)
                        {
                            this.errorProvider1.SetError(cboTarget, "There was a problem validating the value in this field");
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            this.errorProvider1.SetError(cboTarget, null);
                            DataRow dr = dt.Rows[0];

                            // RESULT "1" passes; any other value fails and shows MSG, or the
                            // combo's tooltip text, or a fixed message when both are empty.
                            string strResult = iCareUtilities.RowToValStr(dr, "RESULT");
                            if (strResult == "1")
                            {
                                // Validation Successful
                                this.errorProvider1.SetError(cboTarget, null);
                            }
                            else
                            {
                                // Validation Failure
                                if (iCareUtilities.RowToValStr(dr, "MSG") != "")
                                {
                                    this.errorProvider1.SetError(cboTarget,
                                        iCareUtilities.RowToValStr(dr, "MSG"));
                                }
                                else
                                {
                                    this.errorProvider1.SetError(cboTarget,
                                        ttpRegister.GetToolTip(cboTarget) == string.Empty ?
                                        "RPMS validation failed." : ttpRegister.GetToolTip(cboTarget));
                                }

                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // No Validation Necessary
                    }
                }
            }
        }

        /// <summary>
        /// Widens the drop-down list so its longest item text fits, but never beyond the screen's
        /// working area to the right of the form and never narrower than the combo itself.
        /// </summary>
        void setWidthForDropDown(ComboBox cboSizeCheck)
        {
            // A DataView source implements IList, so the combos built above are measured; other
            // sources leave the width unchanged.
            if (!(cboSizeCheck.DataSource is IList))
                return;
            using (Graphics g = cboSizeCheck.CreateGraphics())
            {
                int iWidth = 0;
                IList iList = cboSizeCheck.DataSource as IList;
                int iListCt = iList.Count;
                for (int iInc = 0; iInc < iListCt; iInc++)
                    iWidth = Math.Max(iWidth, (int)g.MeasureString(cboSizeCheck.GetItemText(iList[iInc]), cboSizeCheck.Font).Width);
                // The 20 pixels are added room beyond the longest measured text.
                iWidth = iWidth + 20;

                // This offset is the screen X of a point in the form, and it is taken off the
                // working-area width to cap the result.
                int iScrollVertSize = this.PointToScreen(new System.Drawing.Point(0, this.Left)).X;

                if (iWidth > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - iScrollVertSize)
                    iWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - iScrollVertSize;

                // E.g. a longest item of 180 pixels gives 200, and a combo 220 pixels wide gives a
                // drop-down width of 220; a 900 pixel item on a 1024 pixel screen with an offset
                // of 100 is capped at 924.
                cboSizeCheck.DropDownWidth = Math.Max(iWidth, cboSizeCheck.Width);
            }
        }

        /// <summary>
        /// On a new selection: copies choice help into the tooltip of an associated control, clears
        /// the fields listed in CLEAR_FIELDS, and runs the triggers defined for this field.
        /// </summary>
        void OnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                ComboBox cboTarget = (ComboBox)sender;

                // Items are DataRowView objects because every combo built here uses a DataView as
                // its source; no selection means nothing happens.
                DataRowView drv = (DataRowView)cboTarget.SelectedItem;
                if (drv == null)
                    return;
                DataTable dt = drv.Row.Table;
                String strCode = string.Empty;
                String strHelp = string.Empty;
                String strAssoc = string.Empty;

                // Only choice-list combos have CHOICE_CODE, so lookup-table combos never set help
                // tooltips.
                if (dt.Columns.Contains("CHOICE_CODE"))
                {
                    strCode = drv["CHOICE_CODE"].ToString();
                    strHelp = drv["CHOICE_HELP"].ToString();
                    strAssoc = drv["HELP_ASSOC"].ToString();
                }
                if (strAssoc != string.Empty)
                {
                    // The associated control is searched through group boxes, then their layout
                    // panels, then controls that have a Tag; a control placed anywhere else is not
                    // found.
                    foreach (Control ctrl in this.pnlRegDataFill.Controls)
                    {
                        if (ctrl.GetType() == typeof(DBUltraExpandableGroupBox))
                        {
                            DBUltraExpandableGroupBox ub = (DBUltraExpandableGroupBox)ctrl;
                            foreach (Control cont in ub.Panel.Controls)
                            {
                                if (cont.GetType() == typeof(DBLayoutPanel))
                                {
                                    DBLayoutPanel pnl = (DBLayoutPanel)cont;
                                    foreach (Control c in pnl.Controls)
                                    {
                                        if (c.Tag != null)
                                        {
                                            if (c.Name == strAssoc)
                                            {
                                                this.ttpRegister.SetToolTip(c, strHelp);
                                                // The break only leaves the innermost loop, so the
                                                // search goes on through the remaining panels and
                                                // boxes.
                                                break;
                                            }

                                        }
                                    }
                                }
                            }

                        }
                    }

                }

                //The following lines are for Clear Fields
                if (cboTarget.Tag != null && (cboTarget.Tag.GetType() == typeof(DataRow)))
                {
                    // CLEAR_FIELDS is read from the definition row and handed to ClearFields on
                    // every selection change.
                    this.ClearFields(iCareUtilities.RowToValStr((DataRow)cboTarget.Tag, "CLEAR_FIELDS"));
                }
                DataRow drInfo = null;
                if (cboTarget.Tag.GetType() == typeof(DataRow))
                {
                    drInfo = (DataRow)cboTarget.Tag;
                }

                if (drInfo == null)
                    return;

                // A null trigger table means this field has no triggers, and processing stops
                // there.
                DataTable dtTrigger = GetTriggerTable(drInfo);
                if (dtTrigger == null)
                    return; // No Trigger Exists

                ProcessTriggers(dtTrigger);
            }
            finally
            {
            }
        }
        
        /// <summary>
        /// Builds a grid editor that lists the patient's existing entries for the parent file named
        /// by DISPLAY_COLUMN, shows only the columns defined for screen view, and sets value lists,
        /// formats, sort order and event handlers on them.
        /// </summary>
        private MultipleItemEditor CreateMultipleItemEditor(
            int iTabIndex, bool bRequired, string strPCCType, DataRow drVFile)
        {
            string strCode = iCareUtilities.RowToValStr(drVFile, "CODE");
            string strTable = iCareUtilities.RowToValStr(drVFile, "TABLE");
            string strDefault = iCareUtilities.RowToValStr(drVFile, "DEFAULT");
            string strParent = iCareUtilities.RowToValStr(drVFile, "DISPLAY_COLUMN");
            

            MultipleItemEditor mie = new MultipleItemEditor(false);
            mie.Name = strCode;
            mie.TabIndex = iTabIndex;
            mie.Tag = drVFile;
            mie.Anchor = AnchorStyles.Left;
            

            // The toolbar's Edit tool is hidden.
            mie.UltraToolBarManager.Tools["Edit"].SharedProps.Visible = false;

            // Existing entries are fetched by patient DFN and parent file, e.g. DFN 5 and parent
            // "P" gives "BQI GET REG DATA BY PATIENT^5^P".
            string strSql = "BQI GET REG DATA BY PATIENT^" + this.Patient.DFN + "^" + strParent;
            DataTable dtRegData = iCareDocumentManager.Current.RPMSDataTable(strSql, strCode);
            // The copy is taken before the loop below trims values, so dtTableData keeps the full
            // separated values that the table-lookup case "T" needs.
            DataTable dtTableData = dtRegData.Copy();
            foreach (DataRow drData in dtRegData.Rows)
            {
                foreach (DataColumn dc in dtRegData.Columns)
                {
                    // Any value holding \x1C is cut to its first part, which is what the grid
                    // displays and stores.
                    string strColValue = iCareUtilities.RowToValStr(drData, dc.ColumnName);
                    if (strColValue.Contains('\x1C'.ToString()))
                    {
                        string[] astrVFileTxt = strColValue.Split('\x1C');
                        drData[dc.ColumnName] = astrVFileTxt[0];// text;
                    }
                }
            }

            // The trimmed table replaces any earlier one of the same code in the dataset, and the
            // grid gets its own copy with changes accepted, so its rows start unchanged.
            if (m_dsPatientView.Tables.Contains(strCode))
                m_dsPatientView.Tables.Remove(strCode);
            m_dsPatientView.Tables.Add(dtRegData.Copy());
            mie.DataSource = this.m_dsPatientView.Tables[strCode].Copy();

            ((DataTable)mie.DataSource).AcceptChanges();

            // The grid is at least 100 pixels, and the editor is only shrunk, never grown: a 60
            // pixel grid gives 100 + 24 = 124, applied if the editor is taller; a 300 pixel grid
            // gives 324, which leaves a 200 pixel editor as it is.
            int iGridHeight = iCareUtilities.CalcTotalGridDisplayHeight(mie.UltraGrid);
            if (iGridHeight < 100)
                iGridHeight = 100;
            if (iGridHeight + 24 < mie.Height)
                mie.Height = iGridHeight + 24;

            // Column definitions for the parent file are kept on the editor as SubDefDataTable and
            // cached in the dataset under the parent name.
            strSql = "BQI GET VFILE DISPLAY^" + strParent + "^R";
            dtRegData = iCareDocumentManager.Current.RPMSDataTable(strSql, strParent);

            mie.SubDefDataTable = dtRegData;

            if (m_dsPatientView.Tables.Contains(strParent))
                m_dsPatientView.Tables.Remove(strParent);
            m_dsPatientView.Tables.Add(dtRegData.Copy());

            #region Set UltraGrid Ctrl Variances
             
            // All columns are hidden first so that only those defined below with COL_TYPE_VIEW "S"
            // appear.
            foreach (UltraGridColumn columns in mie.UltraGrid.Rows.Band.Columns)
            {
                columns.Hidden = true;
            }
            // Reassigning dtRegData inside this loop does not change what it walks, because the
            // enumerator was taken from the definitions table before the loop began.
            foreach (DataRow dr in dtRegData.Rows)
            {
                // only shows the columns set for this data element
                if (iCareUtilities.RowToValStr(dr, "COL_TYPE_VIEW") == "S")
                {
                    string strKey = iCareUtilities.RowToValStr(dr, "CODE");
                    if (mie.UltraGrid.Rows.Band.Columns.Exists(strKey))
                    {
                        // The definition row stored in the column Tag lets the grid handlers find
                        // a column's settings later.
                        UltraGridColumn column = mie.UltraGrid.Rows.Band.Columns[strKey];
                        // add vfiledisplay record for each column to use later
                        column.Tag = dr;

                        column.Hidden = false;

                        string strCaption = iCareUtilities.RowToValStr(dr, "DISPLAY_COLUMN");
                        int iSize = iCareUtilities.RowToValInt(dr, "SIZE");
                        column.Header.Caption = strCaption;
                        column.Header.ToolTipText = iCareUtilities.RowToValStr(dr, "HELP_TEXT");

                        if (iSize > 0)
                            column.Width = iSize;

                        // A column with no ACTION is read-only in the grid.
                        if ((iCareUtilities.RowToValStr(dr, "ACTION")).Length == 0)
                            column.CellActivation = Activation.NoEdit;

                        // CODE_TYPE picks the cell editor: "C" choice list, "D" date format, "T"
                        // table list, "W" multi-line text; "X" and "N" keep the defaults.
                        switch (iCareUtilities.RowToValStr(dr, "CODE_TYPE"))
                        {
                            case "C":
                                {
                                    // The choice list for the column is stored with CHOICE_CODE as
                                    // value and CHOICE_TEXT as display, shown as a drop-down that
                                    // allows no free text.
                                    strSql = "BQI GET VFILE CHOICE^" + strParent + "^" + strKey;
                                    dtRegData = iCareDocumentManager.Current.RPMSDataTable(strSql, strTable);

                                    ValueList vlColSelect = new ValueList();
                                    foreach (DataRow drSelect in dtRegData.Rows)
                                    {
                                        vlColSelect.ValueListItems.Add(
                                            iCareUtilities.RowToValStr(drSelect, "CHOICE_CODE"),
                                            iCareUtilities.RowToValStr(drSelect, "CHOICE_TEXT"));
                                    }
                                    mie.UltraGrid.Rows.Band.Columns[strKey].ValueList = vlColSelect;
                                    mie.UltraGrid.Rows.Band.Columns[strKey].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

                                } break;
                            case "D":
                                {
                                    // Codes that contain "DATETIME" get the date-time format;
                                    // other date columns get the date-only format.
                                    if (iCareUtilities.RowToValStr(dr, "CODE").Contains("DATETIME"))
                                    {
                                        column.Format = iCareUtilities.DateTimeDispFormat();
                                    }
                                    else
                                    {
                                        column.Format = iCareUtilities.DateDispFormat();
                                    }
                                } break;
                            case "X":
                                {
                                    // Computed Field - Do Nothing
                                } break;
                            case "T":
                                {
                                    string strTableMST = iCareUtilities.RowToValStr(dr, "TABLE");

                                    // When TABLE_LOOKUP is not "Y", the column gets a drop-down of
                                    // the whole back-end table with IEN as value and Column1 as
                                    // display.
                                    if (iCareUtilities.RowToValStr(dr, "TABLE_LOOKUP") != "Y")
                                    {
                                            UltraDropDown ultDdList = new UltraDropDown();
                                            ultDdList.Name = "udd" + strCode;
                                            //EXAMPLE strTableNameMST = 1247
                                            strSql = "BQI GET VFILE TABLE^" + strTableMST;
                                            dtRegData = iCareDocumentManager.Current.RPMSDataTable(strSql, strTableMST);
                                            dtRegData.Columns["IEN"].AllowDBNull = true;
                                            ultDdList.DataSource = dtRegData.DefaultView;
                                            ultDdList.ValueMember = "IEN";
                                            ultDdList.DisplayMember = "Column1";
                                            mie.UltraGrid.Rows.Band.Columns[strKey].ValueList = ultDdList;
                                            mie.UltraGrid.Rows.Band.Columns[strKey].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
                                    }
                                    else
                                    {

                                        // With TABLE_LOOKUP "Y", the list is built from the
                                        // patient's own untrimmed values, using the part before
                                        // \x1C as value and the part after as display, so only
                                        // values already on file get a display text.
                                        ValueList valEntity = new ValueList();

                                                foreach (DataRow dataRow in dtTableData.Rows)
                                                {
                                                    string strData
                                                        = iCareUtilities.RowToValStr(dataRow, strKey);
                                                    if (strData.Contains('\x1C'.ToString()))
                                                    {
                                                        string[] text = strData.Split('\x1C');

                                                        valEntity.ValueListItems.Add(
                                                            text[0], text[1]);
                                                    }
                                                }

                                        mie.UltraGrid.Rows.Band.Columns[strKey].ValueList = valEntity;
                                    }


                                } break;
                            case "N":
                                {
                                    // Number Field
                                } break;
                            case "W":
                                {
                                    // Word-processing columns wrap text over several lines at a
                                    // width of 150 pixels; rows can grow because RowSizing is set
                                    // to AutoFree below.
                                    mie.UltraGrid.Rows.Band.Columns[strKey].Layout.Override.CellMultiLine = DefaultableBoolean.True;
                                    mie.UltraGrid.Rows.Band.Columns[strKey].Width = 150;
                                } break;
                        }
                    }
                }
            }
            #endregion
            // Set Sort
            foreach (UltraGridColumn column in mie.UltraGrid.Rows.Band.Columns)
            {
                if (!column.Hidden)
                {
                    // For this PCC type the first visible BKMHTADT or BKMHCDT column found is
                    // sorted descending; if neither is visible, no sort is set.
                    if (strPCCType == "HIV Management System")
                    {
                        if (column.Key == "BKMHTADT" || column.Key.ToString() == "BKMHCDT")
                        {
                            mie.UltraGrid.Rows.Band.
                                SortedColumns.Add(column.Key.ToString(), true);
                            break;
                        }
                    }
                    else
                    {
                        // For other types the column at visible position 1 is sorted, descending
                        // when it has a Format, such as the date columns set above, and ascending
                        // otherwise.
                        if (column.Header.VisiblePosition == 1)
                        {
                            if (column.Format != null)
                            {
                                mie.UltraGrid.Rows.Band.
                                SortedColumns.Add(column.Key.ToString(), true);
                            }
                            else
                            {
                                mie.UltraGrid.Rows.Band.
                                SortedColumns.Add(column.Key.ToString(), false);
                            }
                            break;
                        }
                    }
                }
            }
            // Tab moves to the next control after the last cell, so the grid does not trap the tab
            // key.
            mie.UltraGrid.DisplayLayout.TabNavigation = TabNavigation.NextControlOnLastCell;

            // By Default No DataError suppport, so default is "False", setting to true tells that i want to support this
            // and "ERROR" should be shown.
            mie.UltraGrid.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsAndCells;

            mie.UltraGrid.DisplayLayout.Override.RowSizing = RowSizing.AutoFree;
            // The editor's Validating handler is also called from BeforeRowInsert, so a new row is
            // only allowed once the current rows pass it.
            mie.UltraGrid.AfterRowInsert += new RowEventHandler(this.UltraGrid_AfterRowInsert);
            mie.UltraGrid.AfterRowActivate += new EventHandler(this.UltraGrid_AfterRowActivate);
            mie.UltraGrid.AfterCellUpdate += new CellEventHandler(this.UltraGrid_AfterCellUpdate);
            mie.Validating += new System.ComponentModel.CancelEventHandler(this.OnMultipleItemEditor_Validating);
            mie.UltraToolBarManager.BeforeShortcutKeyProcessed += new Infragistics.Win.UltraWinToolbars.BeforeShortcutKeyProcessedEventHandler(this.UltraToolBarManager_BeforeShortcutKeyProcessed);
            mie.UltraGrid.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(this.UltraGrid_BeforeRowsDeleted);
            mie.UltraGrid.BeforeCellActivate += new CancelableCellEventHandler(this.UltraGrid_BeforeCellActivate);
            mie.UltraGrid.BeforeRowInsert += new BeforeRowInsertEventHandler(this.UltraGrid_BeforeRowInsert);
            return mie;
        }

        /// <summary>
        /// Stops a new grid row from being added while the editor's existing data fails its
        /// validation, and tells the user why.
        /// </summary>
        private void UltraGrid_BeforeRowInsert(object sender, BeforeRowInsertEventArgs e)
        {
            UltraGrid ufrom = (UltraGrid)sender;
            // The grid's parent's parent must be the MultipleItemEditor, as it is for grids built
            // above; any other nesting makes this cast throw.
            MultipleItemEditor mie  = (MultipleItemEditor)ufrom.Parent.Parent;
            // A fresh CancelEventArgs lets the editor's Validating handler run without a real
            // focus change, and its Cancel flag is read afterwards.
            CancelEventArgs ce = new CancelEventArgs();
            OnMultipleItemEditor_Validating(mie, ce);
            if (ce.Cancel)
            {
                MessageBox.Show("Invalid data row identified.  Please correct before adding a new entry.");
                e.Cancel = true;
            }
        }
        #endregion
      
    }
}
