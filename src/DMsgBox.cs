/*
 * Wait box with no control box whose Text property is redirected to the centred message label, so
 * callers change the message by assigning Text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Modeless "please wait" box: the caller shows it, repaints it while working and disposes
    /// it when done. Setting Text changes the message.
    /// </summary>
    public class DMsgBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblMessage;

        public DMsgBox(string strMessage)
            : this(strMessage, "RPMS iCare")
        {
        }

        public DMsgBox(string strMessage, string strCaption)
        {
            InitializeComponent();
            lblMessage.Text = strMessage;
            // base.Text is used because this class's own Text now writes the label; this sets the
            // window caption.
            base.Text = strCaption;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(10);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMessage.UseWaitCursor = true;
            // 
            // DMsgBox
            // 
            this.ClientSize = new System.Drawing.Size(320, 110);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DMsgBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The message shown in the box.
        /// </summary>
        public override string Text
        {
            // Until InitializeComponent has created the label, Text reads and writes go to the
            // window caption instead.
            get { return lblMessage == null ? base.Text : lblMessage.Text; }
            set
            {
                if (lblMessage == null)
                {
                    base.Text = value;
                    return;
                }
                lblMessage.Text = value;
                // Refresh repaints the label at once, so the new message shows even while the
                // caller keeps the UI thread busy.
                lblMessage.Refresh();
            }
        }
    }
}
