/*
 * Shows DToast.History in a list view, newest entry first. The list is rebuilt when the form is
 * built and again each time the window is activated, so a window left open picks up notifications
 * received since. RefreshList always clears and refills the whole list, so nothing is duplicated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Lists the notifications received this session (newest first), as the toasts showed them.
    /// </summary>
    public class DNotifications : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView lvNotifications;
        private System.Windows.Forms.ColumnHeader chReceived;
        private System.Windows.Forms.ColumnHeader chMessage;
        private Infragistics.Win.Misc.UltraButton ubtnClose;

        public DNotifications()
        {
            InitializeComponent();
            RefreshList();
        }

        public void RefreshList()
        {
            lvNotifications.Items.Clear();
            IList<KeyValuePair<DateTime, string>> history = DToast.History;
            // Walks the history from the last index down to 0, so the last-added entry lands at
            // the top.
            for (int i = history.Count - 1; i >= 0; i--)
            {
                lvNotifications.Items.Add(new ListViewItem(new string[] {
                    history[i].Key.ToString(iCareUtilities.DateTimeDispFormat()), history[i].Value }));
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            RefreshList();
        }

        private void InitializeComponent()
        {
            this.lvNotifications = new System.Windows.Forms.ListView();
            this.chReceived = new System.Windows.Forms.ColumnHeader();
            this.chMessage = new System.Windows.Forms.ColumnHeader();
            this.ubtnClose = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // lvNotifications
            // 
            this.chReceived.Text = "Received";
            this.chReceived.Width = 140;
            this.chMessage.Text = "Message";
            this.chMessage.Width = 400;
            this.lvNotifications.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvNotifications.Columns.AddRange(new ColumnHeader[] { this.chReceived, this.chMessage });
            this.lvNotifications.FullRowSelect = true;
            this.lvNotifications.Location = new System.Drawing.Point(12, 12);
            this.lvNotifications.Name = "lvNotifications";
            this.lvNotifications.Size = new System.Drawing.Size(560, 300);
            this.lvNotifications.View = System.Windows.Forms.View.Details;
            // 
            // ubtnClose
            // 
            this.ubtnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ubtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubtnClose.Location = new System.Drawing.Point(497, 320);
            this.ubtnClose.Name = "ubtnClose";
            this.ubtnClose.Size = new System.Drawing.Size(75, 23);
            this.ubtnClose.Text = "Close";
            this.ubtnClose.Click += new EventHandler(this.ubtnClose_Click);
            // 
            // DNotifications
            // 
            this.CancelButton = this.ubtnClose;
            this.ClientSize = new System.Drawing.Size(584, 355);
            this.Controls.Add(this.lvNotifications);
            this.Controls.Add(this.ubtnClose);
            this.Name = "DNotifications";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RPMS iCare - Notifications";
            this.ResumeLayout(false);
        }

        private void ubtnClose_Click(object sender, EventArgs e)
        {
            // Close is called explicitly because on a form shown modelessly the button's
            // DialogResult alone does not close it.
            Close();
        }
    }
}
