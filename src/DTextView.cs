/*
 * Shows a body of text read-only, with the window title set by the caller, and can copy, preview
 * and print it. Print and preview both drive the same PrintDocument. BeginPrint resets the
 * character offset m_iPrintFrom to 0, and each PrintPage draws one page starting from that offset
 * and then moves it forward. Because of this, a preview followed by a print starts again from the
 * first character. The window title becomes the second line of the printed header.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
    /// <summary>
    /// Read-only text window (reports, notes, glossaries) that can copy, preview and print the
    /// text. Printed pages carry the confidential patient information header unless
    /// bPreventHeader is set (text that holds no patient data).
    /// </summary>
    public class DTextView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Its Print method is used as returning the index of the first character not yet printed.
        /// </summary>
        private RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbText;
        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
        private System.Drawing.Printing.PrintDocument pdText;
        private bool m_bPreventHeader;
        /// <summary>
        /// The character offset where the next page starts. It is valid only between BeginPrint and
        /// the last PrintPage.
        /// </summary>
        private int m_iPrintFrom;

        public DTextView(string strTitle, string strText, bool bPreventHeader)
        {
            InitializeComponent();
            this.Text = strTitle;
            // Reports, glossaries and the taxonomy report come as RTF; they show formatted.
            // Mono: its RichTextBox drops the RTF's bold when the RTF is loaded before the box has its handle; reading Handle creates it.
            _ = rtbText.Handle;
            // A null text is shown as empty. Only text that begins with the RTF header is loaded
            // as RTF.
            if ((strText ?? string.Empty).StartsWith(@"{\rtf")) rtbText.Rtf = strText;
            else rtbText.Text = strText ?? string.Empty;
            m_bPreventHeader = bPreventHeader;
        }

        private void InitializeComponent()
        {
            this.rtbText = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem("&File");
            this.mnuPrintPreview = new System.Windows.Forms.ToolStripMenuItem("Print Pre&view", null, new EventHandler(this.mnuPrintPreview_Click));
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem("&Print...", null, new EventHandler(this.mnuPrint_Click), Keys.Control | Keys.P);
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem("&Close", null, new EventHandler(this.mnuClose_Click));
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem("&Edit");
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem("&Copy", null, new EventHandler(this.mnuCopy_Click), Keys.Control | Keys.C);
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem("Select &All", null, new EventHandler(this.mnuSelectAll_Click), Keys.Control | Keys.A);
            this.pdText = new System.Drawing.Printing.PrintDocument();
            this.SuspendLayout();
            // 
            // msMain
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] { this.mnuPrintPreview, this.mnuPrint, this.mnuClose });
            this.mnuEdit.DropDownItems.AddRange(new ToolStripItem[] { this.mnuCopy, this.mnuSelectAll });
            this.msMain.Items.AddRange(new ToolStripItem[] { this.mnuFile, this.mnuEdit });
            this.msMain.Name = "msMain";
            // 
            // rtbText
            // 
            this.rtbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbText.Font = new System.Drawing.Font("Courier New", 9F);
            this.rtbText.Name = "rtbText";
            this.rtbText.ReadOnly = true;
            this.rtbText.BackColor = System.Drawing.SystemColors.Window;
            this.rtbText.WordWrap = false;
            // 
            // pdText
            // 
            this.pdText.BeginPrint += new PrintEventHandler(this.pdText_BeginPrint);
            this.pdText.PrintPage += new PrintPageEventHandler(this.pdText_PrintPage);
            // 
            // DTextView
            // 
            this.ClientSize = new System.Drawing.Size(700, 550);
            this.Controls.Add(this.rtbText);
            this.Controls.Add(this.msMain);
            this.MainMenuStrip = this.msMain;
            this.Name = "DTextView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void mnuPrintPreview_Click(object sender, EventArgs e)
        {
            using (PrintPreviewDialog dlg = new PrintPreviewDialog())
            {
                dlg.Document = pdText;
                dlg.ShowDialog(this);
            }
        }

        private void mnuPrint_Click(object sender, EventArgs e)
        {
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.Document = pdText;
                // The print runs only when the user confirms the dialog, which writes the chosen
                // printer settings into pdText.
                if (dlg.ShowDialog(this) == DialogResult.OK) pdText.Print();
            }
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // Copy with nothing selected selects all the text first, so the selection is still the
            // whole text afterwards.
            if (rtbText.SelectionLength == 0) rtbText.SelectAll();
            rtbText.Copy();
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            rtbText.SelectAll();
        }

        private void pdText_BeginPrint(object sender, PrintEventArgs e)
        {
            // BeginPrint fires at the start of every print or preview pass, so each pass starts
            // from the first character.
            m_iPrintFrom = 0;
        }

        /// <summary>
        /// Draws the header (unless prevented) above the margins' top and as much text as fits
        /// in the margin bounds, continuing on the next page until all the text is printed.
        /// </summary>
        private void pdText_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (!m_bPreventHeader)
            {
                // The timestamp uses the format from iCareUtilities.DateConfDispFormat.
                string strHeader = "CONFIDENTIAL PATIENT INFORMATION - [" + DateTime.Now.ToString(iCareUtilities.DateConfDispFormat()) + "]\n" + this.Text;
                using (Font fnt = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold))
                using (StringFormat sf = new StringFormat(StringFormatFlags.NoClip)) // Mono: else libgdiplus clips the header away on a printer page
                {
                    sf.Alignment = StringAlignment.Center;
                    // The header box spans the margin width, from 20 units below the page top down
                    // to the top margin. With the page top at 0 and the top margin at 100, the box
                    // is at Y 20 with height 80.
                    RectangleF rect = new RectangleF(e.MarginBounds.Left, e.PageBounds.Top + 20, e.MarginBounds.Width, e.MarginBounds.Top - e.PageBounds.Top - 20);
                    e.Graphics.DrawString(strHeader, fnt, Brushes.Black, rect, sf);
                }
            }
            // Prints from the current offset to the end of the text and keeps the returned offset
            // as the start of the next page.
            m_iPrintFrom = rtbText.Print(m_iPrintFrom, rtbText.TextLength, e, false);
            // For 5000 characters, a first page that returns 2000 sets HasMorePages, and the next
            // PrintPage call starts at 2000.
            e.HasMorePages = m_iPrintFrom < rtbText.TextLength;
        }
    }
}
