/*
 * Lets the user search a server table by text and pick one or more of the matching rows. The
 * search text goes through BuildLookupRPC into the shared document manager's RPMSDataTable call,
 * and the DataTable that comes back becomes the grid's data source. A subclass can override
 * BuildLookupRPC to send a different call. A search runs from the Search button, from Enter in the
 * text box, or on first show when the constructor was given search text. OK, or a double-click on
 * a row, copies the chosen grid rows into LookupResults before the dialog closes.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Looks up entries of a server table: the user types part of a name, the matches come from
    /// BQI VFILE TABLE LOOKUP^table^text^screen and the chosen grid rows are in LookupResults
    /// after OK. Clear empties the search and the matches.
    /// </summary>
    public class DTableLookup : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private Infragistics.Win.Misc.UltraButton ubtnSearch;
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugdResults;
        private Infragistics.Win.Misc.UltraButton ubtnClear;
        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        /// <summary>
        /// m_strTableScreen is sent as the last field of the lookup call and m_strTable as the
        /// second.
        /// </summary>
        private string m_strTableScreen;
        private string m_strTable;
        /// <summary>
        /// Holds grid row objects rather than values. Only ubtnOK_Click fills it, so it stays empty
        /// when the dialog is cancelled.
        /// </summary>
        private ArrayList m_alResults = new ArrayList();

        /// <summary>
        /// Passes the caption "Table Lookup" to the full constructor.
        /// </summary>
        public DTableLookup(string strTableScreen, string strTable, string strSearch, bool bMultiSelect)
            : this(strTableScreen, strTable, strSearch, bMultiSelect, "Table Lookup")
        {
        }

        public DTableLookup(string strTableScreen, string strTable, string strSearch, bool bMultiSelect, string strCaption)
        {
            InitializeComponent();
            m_strTableScreen = strTableScreen;
            m_strTable = strTable;
            this.Text = strCaption;
            txtSearch.Text = strSearch;
            // Extended selection allows Ctrl and Shift multi-row picks. The next lines make a cell
            // click select its whole row and make the grid read-only.
            ugdResults.DisplayLayout.Override.SelectTypeRow = bMultiSelect ? SelectType.Extended : SelectType.Single;
            ugdResults.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            ugdResults.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            ugdResults.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            ugdResults.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
        }

        /// <summary>
        /// The chosen result rows (UltraGridRow), filled when the dialog closes with OK.
        /// </summary>
        public ArrayList LookupResults
        {
            get { return m_alResults; }
        }

        /// <summary>
        /// Shows or hides the Clear button rather than enabling it. The button is visible unless
        /// this property is set to false.
        /// </summary>
        public bool EnableClearButton
        {
            get { return ubtnClear.Visible; }
            set { ubtnClear.Visible = value; }
        }

        /// <summary>
        /// The server call that returns the matches for the search text.
        /// </summary>
        protected virtual string BuildLookupRPC(string strSearch)
        {
            // With table "T", search "ab" and screen "S", this returns "BQI VFILE TABLE
            // LOOKUP^T^ab^S".
            return "BQI VFILE TABLE LOOKUP^" + m_strTable + "^" + strSearch + "^" + m_strTableScreen;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The search runs here, not in the constructor, so the dialog is already on screen
            // before the server call. It runs only when the constructor supplied search text.
            if (txtSearch.Text.Length > 0) Search();
        }

        private void Search()
        {
            // The finally block restores the cursor even when the server call throws, and the
            // exception still reaches the caller.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Leading and trailing spaces are trimmed from the search text before it goes into
                // the call.
                DataTable dt = iCareDocumentManager.Current.RPMSDataTable(BuildLookupRPC(txtSearch.Text.Trim()), "tmp_Lookup");
                ugdResults.DataSource = dt;
                // The IEN column is hidden only from view. It stays in each row's cells, so code
                // reading LookupResults can still get it.
                if (dt.Columns.Contains("IEN")) ugdResults.DisplayLayout.Bands[0].Columns["IEN"].Hidden = true;
                // Selecting the first match means an immediate OK returns that row.
                if (ugdResults.Rows.Count > 0)
                {
                    ugdResults.Rows[0].Activate();
                    ugdResults.Rows[0].Selected = true;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void ubtnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Search();
            }
        }

        private void ubtnClear_Click(object sender, EventArgs e)
        {
            txtSearch.Text = string.Empty;
            // With no rows left, a later OK finds no selected or active row and leaves
            // LookupResults empty.
            ugdResults.DataSource = null;
            txtSearch.Focus();
        }

        private void ugdResults_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // A double-click goes through the OK handler, so it gives the same result and closing
            // as clicking OK.
            ubtnOK.PerformClick();
        }

        private void ubtnOK_Click(object sender, EventArgs e)
        {
            m_alResults.Clear();
            foreach (UltraGridRow row in ugdResults.Selected.Rows)
            {
                m_alResults.Add(row);
            }
            // When nothing is selected, the active row is used instead. With an empty grid the
            // list stays empty, but the dialog still returns OK.
            if (m_alResults.Count == 0 && ugdResults.ActiveRow != null) m_alResults.Add(ugdResults.ActiveRow);
            // The result is set here because the OK button carries no DialogResult of its own.
            // Cancel does carry one and is the form's CancelButton, so Esc cancels.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.ubtnSearch = new Infragistics.Win.Misc.UltraButton();
            this.ugdResults = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ubtnClear = new Infragistics.Win.Misc.UltraButton();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ugdResults)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(12, 15);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Text = "Search for:";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(80, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(320, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // ubtnSearch
            // 
            this.ubtnSearch.Location = new System.Drawing.Point(406, 10);
            this.ubtnSearch.Name = "ubtnSearch";
            this.ubtnSearch.Size = new System.Drawing.Size(75, 23);
            this.ubtnSearch.TabIndex = 1;
            this.ubtnSearch.Text = "&Search";
            this.ubtnSearch.Click += new EventHandler(this.ubtnSearch_Click);
            // 
            // ugdResults
            // 
            this.ugdResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ugdResults.Location = new System.Drawing.Point(12, 42);
            this.ugdResults.Name = "ugdResults";
            this.ugdResults.Size = new System.Drawing.Size(550, 280);
            this.ugdResults.TabIndex = 2;
            this.ugdResults.DoubleClickRow += new DoubleClickRowEventHandler(this.ugdResults_DoubleClickRow);
            // 
            // ubtnClear
            // 
            this.ubtnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ubtnClear.Location = new System.Drawing.Point(12, 330);
            this.ubtnClear.Name = "ubtnClear";
            this.ubtnClear.Size = new System.Drawing.Size(75, 23);
            this.ubtnClear.TabIndex = 3;
            this.ubtnClear.Text = "C&lear";
            this.ubtnClear.Click += new EventHandler(this.ubtnClear_Click);
            // 
            // ubtnOK
            // 
            this.ubtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ubtnOK.Location = new System.Drawing.Point(406, 330);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(75, 23);
            this.ubtnOK.TabIndex = 4;
            this.ubtnOK.Text = "OK";
            this.ubtnOK.Click += new EventHandler(this.ubtnOK_Click);
            // 
            // ubtnCancel
            // 
            this.ubtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnCancel.Location = new System.Drawing.Point(487, 330);
            this.ubtnCancel.Name = "ubtnCancel";
            this.ubtnCancel.Size = new System.Drawing.Size(75, 23);
            this.ubtnCancel.TabIndex = 5;
            this.ubtnCancel.Text = "Cancel";
            // 
            // DTableLookup
            // 
            this.CancelButton = this.ubtnCancel;
            this.ClientSize = new System.Drawing.Size(574, 365);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.ubtnSearch);
            this.Controls.Add(this.ugdResults);
            this.Controls.Add(this.ubtnClear);
            this.Controls.Add(this.ubtnOK);
            this.Controls.Add(this.ubtnCancel);
            this.MinimizeBox = false;
            this.Name = "DTableLookup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.ugdResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
