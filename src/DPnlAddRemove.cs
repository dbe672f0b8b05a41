/*
 * Lets the user choose panels by moving them between two list boxes. The panel list is fetched and
 * filtered, then split into an available table and a selected table, both keyed by PANEL_ID, so
 * each panel sits in exactly one of them. Each list box is bound to its table's view, sorted by
 * PANEL_NAME. The Add and Remove buttons, and a double-click on either list, move rows between the
 * tables. OK and Cancel close the dialog with the matching DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Picks panels: the user's panels (BQI GET PANEL LIST) are offered on the left and the
    /// chosen ones listed on the right, starting from the table passed in. SelectedPnlsByPat
    /// holds the chosen panels (keyed by PANEL_ID) after OK. With bMyPatientsOnly only the
    /// user's own My Patients panels are offered; a panel IEN given is left out of the offer
    /// (a panel cannot pick itself).
    /// </summary>
    public class DPnlAddRemove : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.ListBox lstAvailable;
        private System.Windows.Forms.ListBox lstSelected;
        private Infragistics.Win.Misc.UltraButton ubtnAdd;
        private Infragistics.Win.Misc.UltraButton ubtnRemove;
        private Infragistics.Win.Misc.UltraButton ubtnOK;
        private Infragistics.Win.Misc.UltraButton ubtnCancel;
        private DataTable m_dtAvailable;
        private DataTable m_dtSelected;

        /// <summary>
        /// Offers every panel in the list, with no owner filter and nothing left out.
        /// </summary>
        public DPnlAddRemove(DataTable dtSelected)
            : this(dtSelected, false, string.Empty)
        {
        }

        public DPnlAddRemove(DataTable dtSelected, bool bMyPatientsOnly, string strExcludePanelIEN)
        {
            InitializeComponent();
            InitializeForm(dtSelected, bMyPatientsOnly, strExcludePanelIEN);
        }

        public DataTable SelectedPnlsByPat
        {
            get { return m_dtSelected; }
        }

        private void InitializeForm(DataTable dtSelected, bool bMyPatientsOnly, string strExcludePanelIEN)
        {
            string strDUZ = iCareDocumentManager.Current.ConnectInfo.DUZ;
            DataTable dtPanels = iCareDocumentManager.Current.RPMSDataTable("BQI GET PANEL LIST", "Panels");
            string strFilter = string.Empty;
            if (bMyPatientsOnly)
                strFilter = "OWNER = '" + strDUZ + "' AND SOURCE_TYPE = 'Y'";
            if (!String.IsNullOrEmpty(strExcludePanelIEN))
                strFilter += (strFilter.Length > 0 ? " AND " : "") + "NOT (OWNER = '" + strDUZ + "' AND PANEL_IEN = '" + strExcludePanelIEN + "')";
            dtPanels.DefaultView.RowFilter = strFilter;
            m_dtAvailable = dtPanels.DefaultView.ToTable();
            // The key lets Rows.Find look panels up by PANEL_ID.
            m_dtAvailable.PrimaryKey = new DataColumn[] { m_dtAvailable.Columns["PANEL_ID"] };

            // The chosen panels keep the panel-list columns, so callers can read OWNER,
            // PANEL_IEN and PANEL_NAME of every row.
            m_dtSelected = m_dtAvailable.Clone();
            m_dtSelected.TableName = "SelectedPanels";
            if (dtSelected != null)
            {
                foreach (DataRow dr in dtSelected.Rows)
                {
                    // Deleted rows of the passed table are no longer part of the choice, so they
                    // are skipped.
                    if (dr.RowState == DataRowState.Deleted) continue;
                    string strID = iCareUtilities.RowToValStr(dr, "PANEL_ID");
                    DataRow drPanel = m_dtAvailable.Rows.Find(strID);
                    // A passed panel that is not on offer is dropped, and a PANEL_ID listed twice
                    // is taken only once.
                    if (drPanel != null && m_dtSelected.Rows.Find(strID) == null)
                    {
                        m_dtSelected.ImportRow(drPanel);
                        m_dtAvailable.Rows.Remove(drPanel);
                    }
                }
            }
            m_dtAvailable.DefaultView.Sort = "PANEL_NAME";
            m_dtSelected.DefaultView.Sort = "PANEL_NAME";
            lstAvailable.DisplayMember = "PANEL_NAME";
            lstAvailable.ValueMember = "PANEL_ID";
            lstAvailable.DataSource = m_dtAvailable.DefaultView;
            lstSelected.DisplayMember = "PANEL_NAME";
            lstSelected.ValueMember = "PANEL_ID";
            lstSelected.DataSource = m_dtSelected.DefaultView;
            lstAvailable.ClearSelected();
            lstSelected.ClearSelected();
        }

        private static void MoveSelected(ListBox lstFrom, DataTable dtFrom, DataTable dtTo)
        {
            // The selected rows are collected first, because removing rows changes the view and
            // SelectedItems while they are being read.
            DataRow[] rows = new DataRow[lstFrom.SelectedItems.Count];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = ((DataRowView)lstFrom.SelectedItems[i]).Row;
            }
            foreach (DataRow dr in rows)
            {
                // The row is copied into the target table before it leaves its own, so the panel
                // ends up in exactly one list.
                dtTo.ImportRow(dr);
                dtFrom.Rows.Remove(dr);
            }
            // Clearing the selection keeps stale highlights out of the source list.
            lstFrom.ClearSelected();
        }

        private void ubtnAdd_Click(object sender, EventArgs e)
        {
            MoveSelected(lstAvailable, m_dtAvailable, m_dtSelected);
        }

        private void ubtnRemove_Click(object sender, EventArgs e)
        {
            MoveSelected(lstSelected, m_dtSelected, m_dtAvailable);
        }

        /// <summary>
        /// OK and Cancel carry their DialogResult and are the form's Accept and Cancel buttons, so
        /// Enter and Esc close the dialog with OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lblSelected = new System.Windows.Forms.Label();
            this.lstAvailable = new System.Windows.Forms.ListBox();
            this.lstSelected = new System.Windows.Forms.ListBox();
            this.ubtnAdd = new Infragistics.Win.Misc.UltraButton();
            this.ubtnRemove = new Infragistics.Win.Misc.UltraButton();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.ubtnCancel = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // lblAvailable
            // 
            this.lblAvailable.Location = new System.Drawing.Point(12, 8);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(250, 20);
            this.lblAvailable.Text = "Available Panels";
            // 
            // lblSelected
            // 
            this.lblSelected.Location = new System.Drawing.Point(358, 8);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(250, 20);
            this.lblSelected.Text = "Selected Panels";
            // 
            // lstAvailable
            // 
            this.lstAvailable.Location = new System.Drawing.Point(12, 30);
            this.lstAvailable.Name = "lstAvailable";
            this.lstAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAvailable.Size = new System.Drawing.Size(260, 238);
            this.lstAvailable.TabIndex = 0;
            this.lstAvailable.DoubleClick += new EventHandler(this.ubtnAdd_Click);
            // 
            // lstSelected
            // 
            this.lstSelected.Location = new System.Drawing.Point(358, 30);
            this.lstSelected.Name = "lstSelected";
            this.lstSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelected.Size = new System.Drawing.Size(260, 238);
            this.lstSelected.TabIndex = 3;
            this.lstSelected.DoubleClick += new EventHandler(this.ubtnRemove_Click);
            // 
            // ubtnAdd
            // 
            this.ubtnAdd.Location = new System.Drawing.Point(278, 100);
            this.ubtnAdd.Name = "ubtnAdd";
            this.ubtnAdd.Size = new System.Drawing.Size(75, 23);
            this.ubtnAdd.TabIndex = 1;
            this.ubtnAdd.Text = "Add >>";
            this.ubtnAdd.Click += new EventHandler(this.ubtnAdd_Click);
            // 
            // ubtnRemove
            // 
            this.ubtnRemove.Location = new System.Drawing.Point(278, 130);
            this.ubtnRemove.Name = "ubtnRemove";
            this.ubtnRemove.Size = new System.Drawing.Size(75, 23);
            this.ubtnRemove.TabIndex = 2;
            this.ubtnRemove.Text = "<< Remove";
            this.ubtnRemove.Click += new EventHandler(this.ubtnRemove_Click);
            // 
            // ubtnOK
            // 
            this.ubtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ubtnOK.Location = new System.Drawing.Point(462, 280);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(75, 23);
            this.ubtnOK.TabIndex = 4;
            this.ubtnOK.Text = "OK";
            // 
            // ubtnCancel
            // 
            this.ubtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnCancel.Location = new System.Drawing.Point(543, 280);
            this.ubtnCancel.Name = "ubtnCancel";
            this.ubtnCancel.Size = new System.Drawing.Size(75, 23);
            this.ubtnCancel.TabIndex = 5;
            this.ubtnCancel.Text = "Cancel";
            // 
            // DPnlAddRemove
            // 
            this.AcceptButton = this.ubtnOK;
            this.CancelButton = this.ubtnCancel;
            this.ClientSize = new System.Drawing.Size(630, 315);
            this.Controls.Add(this.lblAvailable);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.lstAvailable);
            this.Controls.Add(this.lstSelected);
            this.Controls.Add(this.ubtnAdd);
            this.Controls.Add(this.ubtnRemove);
            this.Controls.Add(this.ubtnOK);
            this.Controls.Add(this.ubtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DPnlAddRemove";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add/Remove Panels";
            this.ResumeLayout(false);
        }
    }
}
