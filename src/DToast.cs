/*
 * Shows short notifications in the lower-right corner of the primary screen's working area.
 * ShowToast is the only path that fills a toast. It records the message and the current time in
 * the shared static history, creates a new DToast, stores the message, tag and callback on it,
 * shows it without taking the focus and starts its close timer. The toast closes when the timer
 * fires or when the message is clicked. On a click, the callback gets the message and tag after
 * the window has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Carries the toast's message and the tag given to ShowToast to the select callback.
    /// </summary>
    public class ToastSelectEventArgs : EventArgs
    {
        public ToastSelectEventArgs(string strMessage, object oTag)
        {
            Message = strMessage;
            Tag = oTag;
        }

        public string Message { get; private set; }

        public object Tag { get; private set; }
    }

    public delegate void ToastSelectEventHandler(object sender, ToastSelectEventArgs e);

    /// <summary>
    /// A small notification window that appears above the bottom-right corner of the screen
    /// without taking the focus and closes itself after a few seconds. Clicking it calls the
    /// select callback. Every message shown is kept in History for DNotifications.
    /// </summary>
    public class DToast : System.Windows.Forms.Form
    {
        /// <summary>
        /// 8000 ms, so an unclicked toast closes after 8 seconds.
        /// </summary>
        private const int DisplayMilliseconds = 8000;
        /// <summary>
        /// Shared by all toasts and only ever appended to, so it grows for the life of the process.
        /// </summary>
        private static readonly List<KeyValuePair<DateTime, string>> s_History = new List<KeyValuePair<DateTime, string>>();

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Timer tmrClose;
        private string m_strMessage;
        private object m_Tag;
        private ToastSelectEventHandler m_Select;

        public DToast()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The messages shown this session, oldest first, with the time each arrived.
        /// </summary>
        public static IList<KeyValuePair<DateTime, string>> History
        {
            // A read-only wrapper over the live list, so later toasts also appear in it, and
            // callers cannot add or remove entries.
            get { return s_History.AsReadOnly(); }
        }

        public static void ShowToast(string strMessage, object oTag, ToastSelectEventHandler selectHandler)
        {
            s_History.Add(new KeyValuePair<DateTime, string>(DateTime.Now, strMessage));

            DToast toast = new DToast();
            toast.m_strMessage = strMessage;
            toast.m_Tag = oTag;
            toast.m_Select = selectHandler;
            toast.lblMessage.Text = strMessage;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // With a working-area right edge of 1920 and a toast width of 310, X is 1920 − 310 − 8
            // = 1602, leaving an 8-pixel gap from the edge.
            toast.Location = new Point(area.Right - toast.Width - 8, area.Bottom - toast.Height - 8);
            toast.Show();
            // The timer starts after Show, so the 8 seconds count from when the toast appears.
            toast.tmrClose.Start();
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.tmrClose = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(8);
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessage.Click += new System.EventHandler(this.lblMessage_Click);
            // 
            // tmrClose
            // 
            this.tmrClose.Interval = DisplayMilliseconds;
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // DToast
            // 
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DToast";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RPMS iCare - New Notification";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private void lblMessage_Click(object sender, EventArgs e)
        {
            tmrClose.Stop();
            Close();
            // The callback runs only after the window is closed. It gets the message and tag
            // stored by ShowToast.
            if (m_Select != null) m_Select(this, new ToastSelectEventArgs(m_strMessage, m_Tag));
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Stop();
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            tmrClose.Dispose();
            base.OnFormClosed(e);
            // The form disposes itself on close, so each toast is used for a single showing.
            Dispose();
        }
    }
}
