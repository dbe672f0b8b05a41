/*
 * A fixed-size dialog with three lists: available columns, displayed columns in order, and sort
 * columns in order, each with a direction. InitializeForm splits the layout's ColumnOrder,
 * SortOrder and SortDir into LayoutColumn items. It then fills the available list with every code
 * the layout type offers that is not already displayed. The buttons move items between the lists
 * and reorder them, and OK joins them back into strings, writes them to the layout if there is one
 * and closes the dialog. The layout type decides both where the codes come from and which routine
 * turns a code into its display name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Edits one layout: which columns show and in what order, and which columns sort the view
    /// ascending or descending. Opened for a panel it edits the panel's layout of the given
    /// type; opened for a layout (a user template) it edits that layout. After OK, ColumnOrder,
    /// SortOrder and SortDirection hold the GS-separated lists the layout was given (they stay
    /// null otherwise) and NewColumn tells whether a column was added.
    /// </summary>
    public class DViewLayout : System.Windows.Forms.Form
    {
        /// <summary>
        /// Separates items in the column, sort and direction strings, both when reading the layout
        /// and when writing it back.
        /// </summary>
        private const char GS = '\u001D';

        /// <summary>
        /// One list entry. ToString returns Name, which is what the ListBox shows, and Descending
        /// matters only for entries in the sort list.
        /// </summary>
        private class LayoutColumn
        {
            public string Code;
            public string Name;
            public bool Descending;

            public override string ToString()
            {
                return Name;
            }
        }

        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Label lblDisplayed;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.ListBox lstAvailable;
        private System.Windows.Forms.ListBox lstDisplayed;
        private System.Windows.Forms.ListBox lstSort;
        private Infragistics.Win.Misc.UltraButton ubtnAdd;
        private Infragistics.Win.Misc.UltraButton ubtnRemove;
        private Infragistics.Win.Misc.UltraButton ubtnUp;
        private Infragistics.Win.Misc.UltraButton ubtnDown;
        private Infragistics.Win.Misc.UltraButton ubtnSortAdd;
        private Infragistics.Win.Misc.UltraButton ubtnSortRemove;
        private Infragistics.Win.Misc.UltraButton ubtnSortUp;
        private Infragistics.Win.Misc.UltraButton ubtnSortDown;
        private Infragistics.Win.Misc.UltraButton ubtnSortDir;
        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;

        private ViewLayoutType m_LayoutType;
        private PnlDocument m_Panel;
        private PnlLayout m_Layout;
        /// <summary>
        /// The column string the dialog opened with; OK compares against it to set NewColumn.
        /// </summary>
        private string m_strOrigColumns;
        private string m_strColumnOrder;
        private string m_strSortOrder;
        private string m_strSortDirection;
        private bool m_bNewColumn;

        /// <summary>
        /// Takes the first of the panel's layouts with the given type. If none matches, m_Layout
        /// stays null, the lists start from the available codes only, and OK writes nothing back.
        /// </summary>
        public DViewLayout(ViewLayoutType layoutType, PnlDocument panel)
        {
            m_LayoutType = layoutType;
            m_Panel = panel;
            foreach (PnlLayout layout in panel.Layouts)
            {
                if (layout.LayoutType == layoutType)
                {
                    m_Layout = layout;
                    break;
                }
            }
            // The controls must exist before InitializeForm fills the lists.
            InitializeComponent();
            InitializeForm();
        }

        /// <summary>
        /// Edits a layout that is not tied to a panel; Panel then returns null.
        /// </summary>
        public DViewLayout(ViewLayoutType layoutType, PnlLayout layout)
        {
            m_LayoutType = layoutType;
            m_Layout = layout;
            InitializeComponent();
            InitializeForm();
        }

        public PnlDocument Panel
        {
            get { return m_Panel; }
        }

        public string ColumnOrder
        {
            get { return m_strColumnOrder; }
        }

        public string SortOrder
        {
            get { return m_strSortOrder; }
        }

        public string SortDirection
        {
            get { return m_strSortDirection; }
        }

        public bool NewColumn
        {
            get { return m_bNewColumn; }
        }

        /// <summary>
        /// Chooses the code-to-name routine by layout type; any type not listed uses the register
        /// routine. A null or empty name falls back to the code itself, so an unknown code still
        /// shows.
        /// </summary>
        private string DisplayName(string strCode)
        {
            string strName;
            switch (m_LayoutType)
            {
                case ViewLayoutType.PatientList:
                case ViewLayoutType.DataView:
                    strName = iCareUtilities.PtCodetoDisplayName(strCode);
                    break;
                case ViewLayoutType.Reminders:
                case ViewLayoutType.RemindersView:
                    strName = iCareUtilities.ReminderCodetoDisplayName(strCode);
                    break;
                case ViewLayoutType.GPRA:
                case ViewLayoutType.GPRAData:
                    strName = iCareUtilities.GPRACodetoDisplayName(strCode);
                    break;
                default:
                    strName = iCareUtilities.RegisterCodetoDisplayName(strCode);
                    break;
            }
            return String.IsNullOrEmpty(strName) ? strCode : strName;
        }

        /// <summary>
        /// The codes of every column the view can show: the column-name tables of the patient
        /// list, reminders and national measures, or the register's field definitions.
        /// </summary>
        private List<string> AvailableCodes()
        {
            DataTable dt;
            switch (m_LayoutType)
            {
                case ViewLayoutType.PatientList:
                case ViewLayoutType.DataView:
                    dt = iCareUtilities.RPMSGetGlobalTable("PatientColumnNames");
                    break;
                case ViewLayoutType.Reminders:
                case ViewLayoutType.RemindersView:
                    dt = iCareUtilities.RPMSGetGlobalTable("RemindersColumnNames");
                    break;
                case ViewLayoutType.GPRA:
                case ViewLayoutType.GPRAData:
                    dt = iCareUtilities.RPMSGetGlobalTable("GPRAColumnNames");
                    break;
                default:
                    // The register's own fields among all registers' field definitions.
                    dt = iCareDocumentManager.Current.RPMSDataTable("BQI GET VFILE DISPLAY^^R", "RegisterParams");
                    // Asthma and PatientData read the Asthma fields; every other type that reaches
                    // this branch reads HIV Management System.
                    bool bAsthma = m_LayoutType == ViewLayoutType.Asthma || m_LayoutType == ViewLayoutType.PatientData;
                    dt.DefaultView.RowFilter = "VFILE_NAME = '" + (bAsthma ? "Asthma" : "HIV Management System") + "'";
                    // ToTable keeps only the filtered rows, so the loop below sees one register's
                    // fields.
                    dt = dt.DefaultView.ToTable();
                    break;
            }
            List<string> codes = new List<string>();
            // Blank codes are dropped, and a repeated code is kept once, at its first position.
            foreach (DataRow dr in dt.Rows)
            {
                string strCode = iCareUtilities.RowToValStr(dr, "CODE");
                if (strCode.Length > 0 && !codes.Contains(strCode)) codes.Add(strCode);
            }
            return codes;
        }

        private LayoutColumn NewLayoutColumn(string strCode)
        {
            LayoutColumn col = new LayoutColumn();
            col.Code = strCode;
            col.Name = DisplayName(strCode);
            return col;
        }

        private void InitializeForm()
        {
            string strTitle = m_LayoutType.ToString();
            // A named template gives the window its title; otherwise the layout type's enum name
            // does.
            this.Text = "View Layout - " + (m_Layout != null && m_Layout.TemplateName.Length > 0 ? m_Layout.TemplateName : strTitle);

            // With no layout all three strings are empty; Split then yields one empty piece, which
            // the loops skip.
            string strColumns = m_Layout == null ? string.Empty : m_Layout.ColumnOrder;
            string strSorts = m_Layout == null ? string.Empty : m_Layout.SortOrder;
            string strDirs = m_Layout == null ? string.Empty : m_Layout.SortDir;
            m_strOrigColumns = strColumns;

            List<string> shown = new List<string>();
            // A code repeated in the stored order shows once, at its first position.
            foreach (string strCode in strColumns.Split(GS))
            {
                if (strCode.Length > 0 && !shown.Contains(strCode))
                {
                    shown.Add(strCode);
                    lstDisplayed.Items.Add(NewLayoutColumn(strCode));
                }
            }
            foreach (string strCode in AvailableCodes())
            {
                if (!shown.Contains(strCode)) lstAvailable.Items.Add(NewLayoutColumn(strCode));
            }
            // Directions pair with sort codes by position among the non-empty codes; a missing
            // entry, or anything other than D, means ascending. For example, SortOrder X, GS, Y
            // with SortDir D gives X descending and Y ascending.
            string[] dirs = strDirs.Split(GS);
            int iSort = 0;
            foreach (string strCode in strSorts.Split(GS))
            {
                if (strCode.Length == 0) continue;
                LayoutColumn col = NewLayoutColumn(strCode);
                col.Descending = iSort < dirs.Length && dirs[iSort] == "D";
                iSort++;
                lstSort.Items.Add(col);
            }
            // Adds the direction suffix to every sort entry's text.
            RefreshSortNames();
        }

        /// <summary>
        /// Assigning each item back to its own slot makes the ListBox pick up the changed Name;
        /// changing the field alone would leave the old text showing.
        /// </summary>
        private void RefreshSortNames()
        {
            for (int i = 0; i < lstSort.Items.Count; i++)
            {
                LayoutColumn col = (LayoutColumn)lstSort.Items[i];
                col.Name = DisplayName(col.Code) + (col.Descending ? " (descending)" : " (ascending)");
                lstSort.Items[i] = col;
            }
        }

        /// <summary>
        /// The selection is copied first, because removing items from lstFrom changes SelectedItems
        /// while they are enumerated. Moved items are appended to lstTo in their original relative
        /// order.
        /// </summary>
        private static void MoveItems(ListBox lstFrom, ListBox lstTo)
        {
            List<object> items = new List<object>();
            foreach (object o in lstFrom.SelectedItems) items.Add(o);
            foreach (object o in items)
            {
                lstFrom.Items.Remove(o);
                lstTo.Items.Add(o);
            }
        }

        /// <summary>
        /// Moves the selected item by iStep (-1 up, 1 down); it does nothing with no selection or
        /// when the move would leave the list. With several items selected it moves only the first
        /// and leaves only that one selected.
        /// </summary>
        private static void ShiftItem(ListBox lst, int iStep)
        {
            int i = lst.SelectedIndex;
            int j = i + iStep;
            if (i < 0 || j < 0 || j >= lst.Items.Count) return;
            object o = lst.Items[i];
            lst.Items.RemoveAt(i);
            lst.Items.Insert(j, o);
            lst.ClearSelected();
            lst.SelectedIndex = j;
        }

        private void ubtnAdd_Click(object sender, EventArgs e)
        {
            MoveItems(lstAvailable, lstDisplayed);
        }

        private void ubtnRemove_Click(object sender, EventArgs e)
        {
            MoveItems(lstDisplayed, lstAvailable);
        }

        private void ubtnUp_Click(object sender, EventArgs e)
        {
            ShiftItem(lstDisplayed, -1);
        }

        private void ubtnDown_Click(object sender, EventArgs e)
        {
            ShiftItem(lstDisplayed, 1);
        }

        /// <summary>
        /// Adds each selected displayed column unless its code is already in the sort list; new
        /// entries start ascending.
        /// </summary>
        private void ubtnSortAdd_Click(object sender, EventArgs e)
        {
            foreach (object o in lstDisplayed.SelectedItems)
            {
                LayoutColumn col = (LayoutColumn)o;
                bool bSorted = false;
                foreach (LayoutColumn s in lstSort.Items) bSorted = bSorted || s.Code == col.Code;
                if (!bSorted) lstSort.Items.Add(NewLayoutColumn(col.Code));
            }
            RefreshSortNames();
        }

        /// <summary>
        /// Copying the selection first keeps removal from changing the collection being enumerated.
        /// </summary>
        private void ubtnSortRemove_Click(object sender, EventArgs e)
        {
            List<object> items = new List<object>();
            foreach (object o in lstSort.SelectedItems) items.Add(o);
            foreach (object o in items) lstSort.Items.Remove(o);
        }

        private void ubtnSortUp_Click(object sender, EventArgs e)
        {
            ShiftItem(lstSort, -1);
        }

        private void ubtnSortDown_Click(object sender, EventArgs e)
        {
            ShiftItem(lstSort, 1);
        }

        /// <summary>
        /// Flips the selected entry's direction. RefreshSortNames reassigns every item, so the
        /// selection is set again afterwards.
        /// </summary>
        private void ubtnSortDir_Click(object sender, EventArgs e)
        {
            int i = lstSort.SelectedIndex;
            if (i < 0) return;
            LayoutColumn col = (LayoutColumn)lstSort.Items[i];
            col.Descending = !col.Descending;
            RefreshSortNames();
            lstSort.SelectedIndex = i;
        }

        /// <summary>
        /// Builds the three lists, stores them in the layout and marks it edited. A sort column
        /// that is no longer displayed is dropped.
        /// </summary>
        private void ubtnOK_Click(object sender, EventArgs e)
        {
            // A layout must show at least one column; otherwise the dialog stays open and nothing
            // is stored.
            if (lstDisplayed.Items.Count == 0)
            {
                MessageBox.Show(this, "Please select at least one column to display.", "View Layout", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            List<string> cols = new List<string>();
            foreach (LayoutColumn col in lstDisplayed.Items) cols.Add(col.Code);
            List<string> sorts = new List<string>();
            List<string> dirs = new List<string>();
            // Example: displayed X and Y, and a sort list of Z (descending) then X (ascending). Z
            // is dropped, so SortOrder is X and SortDirection is A.
            foreach (LayoutColumn col in lstSort.Items)
            {
                if (!cols.Contains(col.Code)) continue;
                sorts.Add(col.Code);
                dirs.Add(col.Descending ? "D" : "A");
            }
            m_strColumnOrder = string.Join(GS.ToString(), cols.ToArray());
            m_strSortOrder = string.Join(GS.ToString(), sorts.ToArray());
            m_strSortDirection = string.Join(GS.ToString(), dirs.ToArray());

            // A displayed code missing from the opening column string sets NewColumn; removing or
            // reordering columns alone leaves it false.
            List<string> orig = new List<string>(m_strOrigColumns.Split(GS));
            foreach (string strCode in cols) m_bNewColumn = m_bNewColumn || !orig.Contains(strCode);

            // With no layout, the strings are returned only through the properties.
            if (m_Layout != null)
            {
                m_Layout.ColumnOrder = m_strColumnOrder;
                m_Layout.SortOrder = m_strSortOrder;
                m_Layout.SortDir = m_strSortDirection;
                m_Layout.IsLayoutDirty = true;
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds a 90-by-23 button at the given point, adds it to the form and wires the click
        /// handler when one is given.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton NewButton(string strName, string strText, int x, int y, EventHandler click)
        {
            Infragistics.Win.Misc.UltraButton btn = new Infragistics.Win.Misc.UltraButton();
            btn.Location = new System.Drawing.Point(x, y);
            btn.Name = strName;
            btn.Size = new System.Drawing.Size(90, 23);
            btn.Text = strText;
            if (click != null) btn.Click += click;
            this.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// Lists allow extended multi-selection by default; InitializeComponent switches the sort
        /// list to single selection, so the sort buttons act on one entry.
        /// </summary>
        private ListBox NewList(string strName, int x, int y, int height)
        {
            ListBox lst = new ListBox();
            lst.Location = new System.Drawing.Point(x, y);
            lst.Name = strName;
            lst.SelectionMode = SelectionMode.MultiExtended;
            lst.Size = new System.Drawing.Size(220, height);
            this.Controls.Add(lst);
            return lst;
        }

        private Label NewLabel(string strName, string strText, int x, int y)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new System.Drawing.Point(x, y);
            lbl.Name = strName;
            lbl.Text = strText;
            this.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>
        /// Double-clicking an available column adds it, and double-clicking a displayed column
        /// removes it, through the same handlers as the buttons. Cancel has no click handler: its
        /// DialogResult closes the form, and CancelButton maps the Esc key to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblAvailable = NewLabel("lblAvailable", "Available Columns", 12, 9);
            this.lblDisplayed = NewLabel("lblDisplayed", "Displayed Columns (in order)", 338, 9);
            this.lblSort = NewLabel("lblSort", "Sort By (in order)", 664, 9);
            this.lstAvailable = NewList("lstAvailable", 12, 28, 330);
            this.lstDisplayed = NewList("lstDisplayed", 338, 28, 330);
            this.lstSort = NewList("lstSort", 664, 28, 330);
            this.lstSort.SelectionMode = SelectionMode.One;
            this.lstAvailable.DoubleClick += new EventHandler(this.ubtnAdd_Click);
            this.lstDisplayed.DoubleClick += new EventHandler(this.ubtnRemove_Click);
            this.ubtnAdd = NewButton("ubtnAdd", "Add >>", 240, 120, new EventHandler(this.ubtnAdd_Click));
            this.ubtnRemove = NewButton("ubtnRemove", "<< Remove", 240, 150, new EventHandler(this.ubtnRemove_Click));
            this.ubtnUp = NewButton("ubtnUp", "Move Up", 566, 120, new EventHandler(this.ubtnUp_Click));
            this.ubtnDown = NewButton("ubtnDown", "Move Down", 566, 150, new EventHandler(this.ubtnDown_Click));
            this.ubtnSortAdd = NewButton("ubtnSortAdd", "Sort By >>", 566, 200, new EventHandler(this.ubtnSortAdd_Click));
            this.ubtnSortRemove = NewButton("ubtnSortRemove", "Remove Sort", 890, 28, new EventHandler(this.ubtnSortRemove_Click));
            this.ubtnSortUp = NewButton("ubtnSortUp", "Move Up", 890, 58, new EventHandler(this.ubtnSortUp_Click));
            this.ubtnSortDown = NewButton("ubtnSortDown", "Move Down", 890, 88, new EventHandler(this.ubtnSortDown_Click));
            this.ubtnSortDir = NewButton("ubtnSortDir", "Asc/Desc", 890, 118, new EventHandler(this.ubtnSortDir_Click));
            this.ubtnOK = NewButton("ubtnOK", "OK", 794, 370, new EventHandler(this.ubtnOK_Click));
            this.ubtnCancel = NewButton("ubtnCancel", "Cancel", 890, 370, null);
            this.ubtnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.ubtnCancel;
            this.ClientSize = new System.Drawing.Size(992, 405);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DViewLayout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
