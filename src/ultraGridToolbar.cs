/*
 * A user control that docks an Infragistics toolbar over a bound UltraGrid and lets the user
 * search, export, print and copy that grid. A ToolClick handler picks the action from the tool
 * key. Export and copy both build text through RowsAsText, which takes VisibleColumns for the
 * columns, OutputRows for the rows and Quote for escaping each cell. The grid set through
 * ultraGridBinding is shared with the print document. Every action returns at once while no grid
 * is set. Once the control has a parent, resizing that parent can keep the control against its
 * right edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    /// <summary>
    /// A small toolbar that sits above a grid (ultraGridBinding) and searches, exports, prints
    /// and copies it. The Reset View, Refresh, Glossary and Mail Merge buttons start hidden; a
    /// form that shows them handles their clicks through ultraToolbarManager.ToolClick.
    /// </summary>
    public class ultraGridToolbar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Used only for the starting width: 4 * 23 + 4 = 96 px, which leaves room for the four
        /// visible buttons.
        /// </summary>
        private const int ButtonWidth = 23;

        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager utbmGrid;
        private UltraToolbarsDockArea utbdaTop;
        private UltraGridPrintDocument m_PrintDocument;
        private UltraPrintPreviewDialog m_PrintPreview;
        private DPanelSearch m_Search;
        private UltraGrid m_Grid;
        /// <summary>
        /// False by default, so the toolbar stays where it was placed until IsAutoPositioning is
        /// set.
        /// </summary>
        private bool m_bIsAutoPositioning;

        public ultraGridToolbar()
        {
            InitializeComponent();
            // The print document and preview are not added to components, so Dispose releases them
            // separately.
            m_PrintDocument = new UltraGridPrintDocument();
            m_PrintPreview = new UltraPrintPreviewDialog();
            m_PrintPreview.Document = m_PrintDocument;
            // These start empty rather than null because ExportUG reads their Length without a
            // null check.
            ExcelExportConfHeader = string.Empty;
            ExcelExportDocumentTitle = string.Empty;
            UserInitials = string.Empty;
        }

        public UltraGrid ultraGridBinding
        {
            get { return m_Grid; }
            set
            {
                m_Grid = value;
                // Rebinding the print document here keeps the preview on the current grid; PrintUG
                // assigns it again before showing.
                m_PrintDocument.Grid = value;
            }
        }

        public UltraToolbarsManager ultraToolbarManager
        {
            get { return utbmGrid; }
        }

        public UltraGridPrintDocument PrintDocument
        {
            get { return m_PrintDocument; }
        }

        public UltraPrintPreviewDialog PrintPreview
        {
            get { return m_PrintPreview; }
        }

        /// <summary>
        /// The confidentiality line written above an export; PreventHeader leaves it out.
        /// </summary>
        public string ExcelExportConfHeader { get; set; }

        public string ExcelExportDocumentTitle { get; set; }

        public string UserInitials { get; set; }

        public bool PreventHeader { get; set; }

        /// <summary>
        /// When set, the toolbar keeps itself at its default place (the right edge of its
        /// parent) as the parent is resized.
        /// </summary>
        public bool IsAutoPositioning
        {
            get { return m_bIsAutoPositioning; }
            set { m_bIsAutoPositioning = value; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Every new parent gets this Resize handler. A resize only moves the control while
            // IsAutoPositioning is true.
            if (Parent != null) Parent.Resize += new EventHandler(this.Parent_Resize);
        }

        private void Parent_Resize(object sender, EventArgs e)
        {
            if (m_bIsAutoPositioning) MoveToDefaultPos();
        }

        /// <summary>
        /// Puts the toolbar against the right edge of its parent, keeping its top.
        /// </summary>
        public void MoveToDefaultPos()
        {
            if (Parent == null) return;
            // With a parent client width of 500 and a toolbar width of 96, Left becomes 402,
            // leaving a 2 px margin. Math.Max stops Left going below 0 when the parent is narrower
            // than Width + 2.
            Left = Math.Max(0, Parent.ClientSize.Width - Width - 2);
        }

        public void FindInUG()
        {
            if (m_Grid == null) return;
            // One search panel is kept between clicks and is only rebuilt when it has never been
            // made or has been disposed.
            if (m_Search == null || m_Search.IsDisposed) m_Search = new DPanelSearch();
            m_Search.SearchGrid = m_Grid;
            m_Search.ShowMe();
        }

        public void PrintUG()
        {
            if (m_Grid == null) return;
            m_PrintDocument.Grid = m_Grid;
            m_PrintPreview.Document = m_PrintDocument;
            // The preview is modal and owned by the form that holds this control.
            m_PrintPreview.ShowDialog(FindForm());
        }

        /// <summary>
        /// The visible columns of the grid's first band in display order.
        /// </summary>
        private List<UltraGridColumn> VisibleColumns()
        {
            List<UltraGridColumn> cols = new List<UltraGridColumn>();
            if (m_Grid == null || m_Grid.DisplayLayout.Bands[0] == null) return cols;
            foreach (UltraGridColumn col in m_Grid.DisplayLayout.Bands[0].Columns)
            {
                if (!col.Hidden) cols.Add(col);
            }
            // Sorting by VisiblePosition puts the columns in the order the user sees them, not in
            // collection order.
            cols.Sort(delegate (UltraGridColumn a, UltraGridColumn b) { return a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition); });
            return cols;
        }

        /// <summary>
        /// The rows that pass the grid's filters, or the selected ones among them when
        /// bSelectedOnly and some are selected.
        /// </summary>
        private List<UltraGridRow> OutputRows(bool bSelectedOnly)
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            if (m_Grid == null) return rows;
            // Only rows that pass the grid's filters are taken; group-by rows are skipped.
            foreach (UltraGridRow row in m_Grid.Rows.GetFilteredInNonGroupByRows())
            {
                if (!bSelectedOnly || row.Selected) rows.Add(row);
            }
            // If selection was asked for but none of the filtered rows is selected, this falls
            // back to all filtered rows. It recurses at most once, because the call with false
            // never recurses.
            if (bSelectedOnly && rows.Count == 0) return OutputRows(false);
            return rows;
        }

        private string RowsAsText(bool bSelectedOnly, char cSep)
        {
            List<UltraGridColumn> cols = VisibleColumns();
            StringBuilder sb = new StringBuilder();
            List<string> cells = new List<string>();
            // The header line uses the same separator and quoting as the data lines, so headers
            // and cells line up field for field.
            foreach (UltraGridColumn col in cols) cells.Add(Quote(col.Header.Caption, cSep));
            sb.AppendLine(string.Join(cSep.ToString(), cells.ToArray()));
            foreach (UltraGridRow row in OutputRows(bSelectedOnly))
            {
                cells.Clear();
                // Cells are looked up by column key, and Text gives the text the grid displays.
                foreach (UltraGridColumn col in cols) cells.Add(Quote(row.Cells[col.Key].Text, cSep));
                sb.AppendLine(string.Join(cSep.ToString(), cells.ToArray()));
            }
            return sb.ToString();
        }

        private static string Quote(string strText, char cSep)
        {
            strText = strText ?? string.Empty;
            // Tab-separated output is not quoted. Tabs and line breaks become spaces so each cell
            // stays one field on one line, e.g. "a\tb\nc" becomes "a b c".
            if (cSep == '\t') return strText.Replace('\t', ' ').Replace("\r", " ").Replace("\n", " ");
            // Any other separator wraps every field in quotes and doubles inner quotes, e.g. He
            // said "hi" becomes "He said ""hi""".
            return "\"" + strText.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Copies the selected rows (all rows when none is selected) with their headers as
        /// tab-separated text.
        /// </summary>
        public void CopySelectedRows()
        {
            if (m_Grid == null) return;
            // The true flag copies selected rows, or all filtered rows when none is selected.
            Clipboard.SetText(RowsAsText(true, '\t'));
        }

        /// <summary>
        /// Writes the grid to a comma-separated file that a spreadsheet opens, headed by the
        /// confidentiality line and the document title.
        /// </summary>
        public void ExportUG()
        {
            if (m_Grid == null) return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Excel readable CSV (*.csv)|*.csv";
                // The default name is the document title, or "iCare Export" when no title is set.
                dlg.FileName = (ExcelExportDocumentTitle.Length > 0 ? ExcelExportDocumentTitle : "iCare Export") + ".csv";
                // Characters not allowed in file names are replaced with '_', e.g. a title "A/B"
                // gives "A_B.csv".
                foreach (char c in Path.GetInvalidFileNameChars()) dlg.FileName = dlg.FileName.Replace(c, '_');
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return;

                StringBuilder sb = new StringBuilder();
                if (!PreventHeader)
                {
                    // An empty ExcelExportConfHeader falls back to the built-in confidentiality
                    // text.
                    string strConf = ExcelExportConfHeader.Length > 0 ? ExcelExportConfHeader : "CONFIDENTIAL PATIENT INFORMATION";
                    // The confidentiality text, the current time in
                    // iCareUtilities.DateConfDispFormat and the user initials are quoted together
                    // as one field on the first line.
                    sb.AppendLine(Quote(strConf + " - [" + DateTime.Now.ToString(iCareUtilities.DateConfDispFormat()) + "] - [" + UserInitials + "]", ','));
                }
                if (ExcelExportDocumentTitle.Length > 0) sb.AppendLine(Quote(ExcelExportDocumentTitle, ','));
                // Export always writes every filtered row and ignores the selection, unlike
                // CopySelectedRows.
                sb.Append(RowsAsText(false, ','));
                // Encoding.UTF8 writes a byte order mark, which lets spreadsheet programs detect
                // UTF-8.
                File.WriteAllText(dlg.FileName, sb.ToString(), Encoding.UTF8);
            }
        }

        private void utbmGrid_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys not handled here, such as Reset View, Refresh, Glossary and Mail Merge, do
            // nothing in this control.
            switch (e.Tool.Key)
            {
                case "GridSearch":
                    FindInUG();
                    break;
                case "GridExcelExport":
                    ExportUG();
                    break;
                case "GridPrint":
                    PrintUG();
                    break;
                case "GridCopy":
                    CopySelectedRows();
                    break;
            }
        }

        /// <summary>
        /// The caption also serves as the tooltip, and the key becomes the e.Tool.Key that
        /// utbmGrid_ToolClick switches on.
        /// </summary>
        private static ButtonTool NewTool(string strKey, string strCaption, bool bVisible)
        {
            ButtonTool tool = new ButtonTool(strKey);
            tool.SharedPropsInternal.Caption = strCaption;
            tool.SharedPropsInternal.ToolTipText = strCaption;
            tool.SharedPropsInternal.Visible = bVisible;
            return tool;
        }

        /// <summary>
        /// The same tool instances go into the toolbar's NonInheritedTools and the manager's Tools.
        /// The toolbar is locked and has no quick-customize button, so users cannot rearrange or
        /// show the hidden tools themselves.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.utbmGrid = new UltraToolbarsManager(this.components);
            this.utbdaTop = new UltraToolbarsDockArea();
            UltraToolbar tbGrid = new UltraToolbar("GridTools");
            ToolBase[] tools = new ToolBase[]
            {
                NewTool("GridSearch", "Search", true),
                NewTool("GridExcelExport", "Export", true),
                NewTool("GridPrint", "Print", true),
                NewTool("GridCopy", "Copy", true),
                NewTool("Reset View", "Reset View", false),
                NewTool("Refresh", "Refresh", false),
                NewTool("Glossary", "Glossary", false),
                NewTool("Mail Merge", "Mail Merge", false)
            };
            ((System.ComponentModel.ISupportInitialize)(this.utbmGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // utbmGrid
            // 
            this.utbmGrid.DockWithinContainer = this;
            this.utbmGrid.LockToolbars = true;
            this.utbmGrid.ShowQuickCustomizeButton = false;
            tbGrid.DockedColumn = 0;
            tbGrid.DockedRow = 0;
            tbGrid.NonInheritedTools.AddRange(tools);
            tbGrid.Text = "GridTools";
            this.utbmGrid.Toolbars.AddRange(new UltraToolbar[] { tbGrid });
            this.utbmGrid.Tools.AddRange(tools);
            this.utbmGrid.ToolClick += new ToolClickEventHandler(this.utbmGrid_ToolClick);
            // 
            // utbdaTop
            // 
            this.utbdaTop.DockedPosition = DockedPosition.Top;
            this.utbdaTop.Name = "utbdaTop";
            this.utbdaTop.ToolbarsManager = this.utbmGrid;
            // 
            // ultraGridToolbar
            // 
            this.Controls.Add(this.utbdaTop);
            this.Name = "ultraGridToolbar";
            this.Size = new System.Drawing.Size(4 * ButtonWidth + 4, 22);
            ((System.ComponentModel.ISupportInitialize)(this.utbmGrid)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                // These two objects and the search panel are not in components, so disposing
                // components alone would not release them.
                m_PrintDocument.Dispose();
                m_PrintPreview.Dispose();
                if (m_Search != null) m_Search.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
