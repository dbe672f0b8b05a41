/*
 * Shows a fixed-size start-up window with a title and a status line that callers update through
 * SetStatus as each start-up step begins.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Start-up splash window; SetStatus shows the current start-up step.
    /// </summary>
    public class DSplash : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblStatus;

        public DSplash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(12, 30);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(396, 50);
            this.lblTitle.Text = "RPMS iCare";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 110);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(396, 20);
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DSplash
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "DSplash";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RPMS iCare";
            this.ResumeLayout(false);
        }

        public void SetStatus(string strStatus)
        {
            lblStatus.Text = strStatus;
            // Refresh repaints the label at once, so the new step shows even while the calling
            // thread is busy and not processing window messages.
            lblStatus.Refresh();
        }
    }
}
