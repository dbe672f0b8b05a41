/*
 * Fetches a panel definition table through the document manager's RPC call and lists each column
 * of its first row as a readable name and display value. The constructor builds the controls
 * before loading, since loading writes into the list view and title bar.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Shows the panel definition the given RPC returns (BQI GET PANEL DEF^owner^ien) as a
    /// read-only list of property names and values.
    /// </summary>
    public class DPanelProperties : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView lvProperties;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chValue;
        private Infragistics.Win.Misc.UltraButton ubtnOK;

        public DPanelProperties(string strRPC)
        {
            InitializeComponent();
            LoadProperties(strRPC);
        }

        private void LoadProperties(string strRPC)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC, "PanelDef");
                // An empty result leaves the list blank and the default title, and the finally
                // block still restores the cursor.
                if (dt.Rows.Count == 0) return;
                DataRow dr = dt.Rows[0];
                this.Text = "Panel Properties - " + iCareUtilities.RowToValStr(dr, "PANEL_NAME");
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only non-null DateTime cells use the display format; a DBNull cell prints as
                    // an empty string.
                    string strValue = dc.DataType == typeof(DateTime) && dr[dc] != DBNull.Value
                        ? ((DateTime)dr[dc]).ToString(iCareUtilities.DateTimeDispFormat())
                        : dr[dc].ToString();
                    // For example, PANEL_NAME becomes "panel name", then "Panel Name".
                    string strName = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(dc.ColumnName.Replace('_', ' ').ToLower());
                    lvProperties.Items.Add(new ListViewItem(new string[] { strName, strValue }));
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The OK button serves as both accept and cancel button, so Enter and Escape both close
        /// the dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvProperties = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // lvProperties
            // 
            this.chName.Text = "Property";
            this.chName.Width = 180;
            this.chValue.Text = "Value";
            this.chValue.Width = 300;
            this.lvProperties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvProperties.Columns.AddRange(new ColumnHeader[] { this.chName, this.chValue });
            this.lvProperties.FullRowSelect = true;
            this.lvProperties.Location = new System.Drawing.Point(12, 12);
            this.lvProperties.Name = "lvProperties";
            this.lvProperties.Size = new System.Drawing.Size(500, 330);
            this.lvProperties.View = System.Windows.Forms.View.Details;
            // 
            // ubtnOK
            // 
            this.ubtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ubtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ubtnOK.Location = new System.Drawing.Point(437, 350);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(75, 23);
            this.ubtnOK.Text = "OK";
            // 
            // DPanelProperties
            // 
            this.AcceptButton = this.ubtnOK;
            this.CancelButton = this.ubtnOK;
            this.ClientSize = new System.Drawing.Size(524, 385);
            this.Controls.Add(this.lvProperties);
            this.Controls.Add(this.ubtnOK);
            this.MinimizeBox = false;
            this.Name = "DPanelProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Panel Properties";
            this.ResumeLayout(false);
        }
    }
}
