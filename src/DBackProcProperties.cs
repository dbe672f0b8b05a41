/*
 * Fills a fixed dialog with one status line per server background job, and every line is queried
 * once when the form is built. LoadJobs first reads the nightly job's schedule and formats its
 * next run and frequency. It then walks the LastRuns table, sending each row's query and reading
 * one date column from the first row returned. The OK button is both the accept and the cancel
 * button, so Enter and Escape both close the dialog with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Shows the server's background jobs: when the nightly job runs next and how often, and
    /// when each background computation (national measures, reminders, diagnostic tags, care
    /// management, flags) last ran.
    /// </summary>
    public class DBackProcProperties : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each row holds the label shown, the query sent, the name given to the returned table and
        /// the date column read from it; a new job needs only a new row here.
        /// </summary>
        private static readonly string[,] LastRuns = new string[,]
        {
            { "National Measures", "BQI GET LAST GPRA RUN", "tmp_GPRARun", "LAST_UPDATE_START_DATETIME" },
            { "Reminders", "BQI GET LAST REMINDER RUN", "tmp_RemindersRun", "LAST_RUN_START_DATETIME" },
            { "Diagnostic Tags", "BQI GET LAST DX CAT RUN", "tmp_DxTagsRun", "LAST_UPDATE_DATETIME" },
            { "Care Management", "BQI GET LAST CARE MGT RUN", "tmp_CareMgmt", "LAST_RUN_DATETIME" },
            { "Flags and Community Alerts", "BQI GET LAST FLAG RUN", "CommunityAlertsLastUpdated", "LAST_RUN_END_DATETIME" }
        };

        private System.Windows.Forms.ListView lvJobs;
        private System.Windows.Forms.ColumnHeader chJob;
        private System.Windows.Forms.ColumnHeader chWhen;
        private Infragistics.Win.Misc.UltraButton ubtnOK;

        public DBackProcProperties()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which is where lvJobs is created.
            LoadJobs();
        }

        private void LoadJobs()
        {
            // The finally block resets the cursor even when a query throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataTable dt = iCareDocumentManager.Current.RPMSDataTable("BQI GET NIGHT STATUS", "tmp_NightStatus");
                string strNight = "Not scheduled";
                // Only a single-row reply is read; no rows or several rows leave the text at "Not
                // scheduled".
                if (dt.Rows.Count == 1)
                {
                    DateTime dtNext = iCareUtilities.RowToValDT(dt.Rows[0], "SCHEDULED_TO_RUN");
                    // DateTime.MinValue is treated as no scheduled time, which also leaves "Not
                    // scheduled".
                    if (dtNext != DateTime.MinValue)
                    {
                        strNight = "Next run " + dtNext.ToString(iCareUtilities.DateTimeDispFormat());
                        // Frequency codes other than 1D and 1W add no suffix, so the line shows
                        // only the next run time.
                        switch (iCareUtilities.RowToValStr(dt.Rows[0], "FREQUENCY"))
                        {
                            case "1D":
                                strNight += " (daily)";
                                break;
                            case "1W":
                                strNight += " (weekly)";
                                break;
                        }
                    }
                }
                lvJobs.Items.Add(new ListViewItem(new string[] { "Nightly Background Job", strNight }));

                for (int i = 0; i < LastRuns.GetLength(0); i++)
                {
                    dt = iCareDocumentManager.Current.RPMSDataTable(LastRuns[i, 1], LastRuns[i, 2]);
                    // No rows and a MinValue date both give "Never run"; any rows after the first
                    // are ignored.
                    DateTime dtLast = dt.Rows.Count > 0 ? iCareUtilities.RowToValDT(dt.Rows[0], LastRuns[i, 3]) : DateTime.MinValue;
                    lvJobs.Items.Add(new ListViewItem(new string[] { LastRuns[i, 0],
                        dtLast == DateTime.MinValue ? "Never run" : "Last run " + dtLast.ToString(iCareUtilities.DateTimeDispFormat()) }));
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.lvJobs = new System.Windows.Forms.ListView();
            this.chJob = new System.Windows.Forms.ColumnHeader();
            this.chWhen = new System.Windows.Forms.ColumnHeader();
            this.ubtnOK = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // lvJobs
            // 
            this.chJob.Text = "Background Job";
            this.chJob.Width = 200;
            this.chWhen.Text = "Status";
            this.chWhen.Width = 260;
            this.lvJobs.Columns.AddRange(new ColumnHeader[] { this.chJob, this.chWhen });
            this.lvJobs.FullRowSelect = true;
            this.lvJobs.Location = new System.Drawing.Point(12, 12);
            this.lvJobs.Name = "lvJobs";
            this.lvJobs.Size = new System.Drawing.Size(480, 160);
            this.lvJobs.View = System.Windows.Forms.View.Details;
            // 
            // ubtnOK
            // 
            this.ubtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ubtnOK.Location = new System.Drawing.Point(417, 180);
            this.ubtnOK.Name = "ubtnOK";
            this.ubtnOK.Size = new System.Drawing.Size(75, 23);
            this.ubtnOK.Text = "OK";
            // 
            // DBackProcProperties
            // 
            this.AcceptButton = this.ubtnOK;
            this.CancelButton = this.ubtnOK;
            this.ClientSize = new System.Drawing.Size(504, 215);
            this.Controls.Add(this.lvJobs);
            this.Controls.Add(this.ubtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBackProcProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Background Jobs";
            this.ResumeLayout(false);
        }
    }
}
