// Stand-in for Infragistics.Win.Printing (print document with header/footer, preview dialog) and the grid's print document.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Printing;

namespace Infragistics.Win.Printing
{
    public enum ZoomMode { Standard, PageWidth, MarginsWidth, WholePage, AutoFlow }

    public class PageSection
    {
        private readonly Appearance appearance = new Appearance();
        public Appearance Appearance { get { return appearance; } }
        public string TextLeft { get; set; }
        public string TextCenter { get; set; }
        public string TextRight { get; set; }
        public int Height { get; set; }
        public object Tag { get; set; }
    }

    public class PageHeaderSection : PageSection { }
    public class PageFooterSection : PageSection { }
    public class PageBodySection : PageSection { }

    public class PagePrintingEventArgs : EventArgs
    {
        public PagePrintingEventArgs(UltraPrintDocument document, PrintPageEventArgs page)
        {
            Document = document;
            Graphics = page.Graphics;
            PageSettings = page.PageSettings;
            RectInsideMargins = page.MarginBounds;
            RectInsideBorders = page.MarginBounds;
        }

        public UltraPrintDocument Document { get; private set; }
        public Graphics Graphics { get; private set; }
        public PageSettings PageSettings { get; private set; }
        public Rectangle RectInsideMargins { get; private set; }
        public Rectangle RectInsideBorders { get; private set; }
    }

    public class HeaderFooterPrintingEventArgs : EventArgs
    {
        public HeaderFooterPrintingEventArgs(PageSection section) { Section = section; }
        public PageSection Section { get; private set; }
    }

    public class PrintingEventArgs : CancelEventArgs { }

    public delegate void PagePrintingEventHandler(object sender, PagePrintingEventArgs e);
    public delegate void HeaderFooterPrintingEventHandler(object sender, HeaderFooterPrintingEventArgs e);
    public delegate void PrintingEventHandler(object sender, PrintingEventArgs e);

    // A PrintDocument that prints a header, the body (PrintPage handlers) and a footer on every page.
    public class UltraPrintDocument : PrintDocument
    {
        private readonly PageHeaderSection header = new PageHeaderSection();
        private readonly PageFooterSection footer = new PageFooterSection();
        private readonly PageBodySection body = new PageBodySection();

        public UltraPrintDocument() { }
        public UltraPrintDocument(IContainer container) { container.Add(this); }

        public event PagePrintingEventHandler PagePrinting;
        public event HeaderFooterPrintingEventHandler PageHeaderPrinting;
        public event HeaderFooterPrintingEventHandler PageFooterPrinting;

        public PageHeaderSection Header { get { return header; } }
        public PageFooterSection Footer { get { return footer; } }
        public PageBodySection PageBody { get { return body; } }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            if (PagePrinting != null) PagePrinting(this, new PagePrintingEventArgs(this, e));
            if (PageHeaderPrinting != null) PageHeaderPrinting(this, new HeaderFooterPrintingEventArgs(header));
            // The header goes at the top inside the margins, the body below it.
            int top = (int)Math.Ceiling(DrawSection(e.Graphics, header, e.MarginBounds, StringAlignment.Near));
            PrintPageEventArgs page = new PrintPageEventArgs(e.Graphics, Rectangle.FromLTRB(e.MarginBounds.Left, e.MarginBounds.Top + top, e.MarginBounds.Right, e.MarginBounds.Bottom), e.PageBounds, e.PageSettings);
            PrintBody(page);
            e.HasMorePages = page.HasMorePages;
            e.Cancel = page.Cancel;
            if (PageFooterPrinting != null) PageFooterPrinting(this, new HeaderFooterPrintingEventArgs(footer));
            DrawSection(e.Graphics, footer, new Rectangle(e.MarginBounds.Left, e.MarginBounds.Bottom, e.MarginBounds.Width, e.PageBounds.Bottom - e.MarginBounds.Bottom - 10), StringAlignment.Near);
        }

        protected virtual void PrintBody(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
        }

        private PageSettings landscape;

        // Mono: a landscape page's bounds, margins and preview image keep the paper's portrait shape, and CUPS, told landscape when the print ends, turns and cuts every page after the first; the print runs on the paper turned.
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            if (e.Cancel || !DefaultPageSettings.Landscape || Type.GetType("Mono.Runtime") == null) return;
            landscape = DefaultPageSettings;
            PageSettings turned = (PageSettings)landscape.Clone();
            turned.PaperSize = new PaperSize(turned.PaperSize.PaperName, turned.PaperSize.Height, turned.PaperSize.Width);
            turned.Landscape = false;
            DefaultPageSettings = turned;
        }

        // The document's own page settings come back; the print controller keeps the turned ones it was given.
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            if (landscape != null) DefaultPageSettings = landscape;
            landscape = null;
        }

        internal static Font FontOf(Appearance appearance, Font fallback)
        {
            FontData data = appearance.FontData;
            FontStyle style = (data.Bold == DefaultableBoolean.True ? FontStyle.Bold : 0) | (data.Italic == DefaultableBoolean.True ? FontStyle.Italic : 0) | (data.Underline == DefaultableBoolean.True ? FontStyle.Underline : 0);
            return new Font(data.Name ?? fallback.FontFamily.Name, data.SizeInPoints > 0 ? data.SizeInPoints : fallback.SizeInPoints, style);
        }

        // Mono: libgdiplus gives a printer page no visible bounds and places text on it in points, while lines go in the page unit (1/100 inch); there the text goes in points.
        // Draws the text (unless not draw) and gives the height it takes.
        internal static float DrawText(Graphics g, string text, Font font, RectangleF area, StringFormat format, bool draw = true)
        {
            float k = g.VisibleClipBounds.IsEmpty && g.PageUnit == GraphicsUnit.Display ? 0.72f : 1f;
            GraphicsState state = g.Save();
            if (k != 1f) g.PageUnit = GraphicsUnit.Point;
            // Mono: there it also sizes fonts at 96 dpi, so text came out 4/3 too large; the font is sized down by 72/96.
            using (Font sized = new Font(font.FontFamily, font.SizeInPoints * (k != 1f ? 0.75f : 1f), font.Style))
            {
                if (draw) g.DrawString(text, sized, Brushes.Black, new RectangleF(area.X * k, area.Y * k, area.Width * k, area.Height * k), format);
                float height = g.MeasureString(text, sized, new SizeF(area.Width * k, area.Height * k), format).Height / k;
                g.Restore(state);
                return height;
            }
        }

        // Gives the height the section's texts take.
        private static float DrawSection(Graphics g, PageSection section, Rectangle area, StringAlignment vertical)
        {
            float height = 0;
            if (area.Height <= 0) return height;
            using (Font font = FontOf(section.Appearance, Control.DefaultFont))
            {
                string[] texts = { section.TextLeft, section.TextCenter, section.TextRight };
                StringAlignment[] aligns = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
                for (int i = 0; i < 3; i++)
                {
                    if (string.IsNullOrEmpty(texts[i])) continue;
                    // NoClip: a text longer than its section's area is drawn past it, not cut off.
                    using (StringFormat format = new StringFormat(StringFormatFlags.NoClip) { Alignment = aligns[i], LineAlignment = vertical })
                    {
                        height = Math.Max(height, DrawText(g, texts[i], font, area, format));
                    }
                }
            }
            return height;
        }
    }

    public class PreviewSettings
    {
        public ZoomMode ZoomMode { get; set; }
        public double Zoom { get; set; }
    }

    // A preview window over a PrintPreviewControl, with Print (raising Printing first) and Close buttons.
    public class UltraPrintPreviewDialog : Form
    {
        private readonly PrintPreviewControl preview = new PagePreview();
        private readonly PreviewSettings settings = new PreviewSettings();

        public UltraPrintPreviewDialog()
        {
            Text = "Print Preview";
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            preview.Dock = DockStyle.Fill;
            ToolStrip strip = new ToolStrip();
            strip.Items.Add("Print", null, (s, e) => PrintDocument());
            strip.Items.Add("Close", null, (s, e) => Close());
            Controls.Add(preview);
            Controls.Add(strip);
        }

        public UltraPrintPreviewDialog(IContainer container) : this()
        {
            container.Add(this);
        }

        public event PrintingEventHandler Printing;

        public PreviewSettings PreviewSettings { get { return settings; } }

        public PrintDocument Document
        {
            get { return preview.Document; }
            set { preview.Document = value; }
        }

        public override void Refresh()
        {
            base.Refresh();
            preview.InvalidatePreview();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            preview.AutoZoom = settings.ZoomMode != ZoomMode.Standard || settings.Zoom <= 0;
            if (!preview.AutoZoom) preview.Zoom = settings.Zoom;
        }

        // Mono: its preview leaves its own controller on the document (so Print then previews) and keeps one the print dialog set (so a preview prints); keep the document's as it was.
        private sealed class PagePreview : PrintPreviewControl
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                PrintController kept = Document != null ? Document.PrintController : null;
                if (Document != null) Document.PrintController = null;
                try { base.OnPaint(e); }
                finally { if (Document != null) Document.PrintController = kept; }
            }
        }

        private void PrintDocument()
        {
            PrintingEventArgs e = new PrintingEventArgs();
            if (Printing != null) Printing(this, e);
            if (!e.Cancel && Document != null) Document.Print();
        }
    }
}

namespace Infragistics.Win.UltraWinPrintPreviewDialog
{
    internal static class StandIn { }
}

namespace Infragistics.Win.UltraWinGrid
{
    // Prints a grid's visible columns and rows as text, page by page.
    public class UltraGridPrintDocument : UltraPrintDocument
    {
        private int nextRow;
        private List<UltraGridColumn> columns;
        private List<UltraGridRow> rows;

        public UltraGridPrintDocument() { }
        public UltraGridPrintDocument(IContainer container) : base(container) { }

        public UltraGrid Grid { get; set; }
        public int FitWidthToPages { get; set; }
        public ColumnClipMode ColumnClipMode { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            nextRow = 0;
            if (Grid == null) return;
            Grid.RaiseInitializePrint(this);
            columns = Grid.VisibleColumns;
            rows = Grid.VisibleRows;
        }

        protected override void PrintBody(PrintPageEventArgs e)
        {
            base.PrintBody(e);
            if (Grid == null || columns == null || columns.Count == 0) return;
            Rectangle area = e.MarginBounds;
            int total = 0;
            foreach (UltraGridColumn column in columns) total += Math.Max(column.Width, 1);
            float scale = FitWidthToPages > 0 || total > area.Width ? (float)area.Width / total : 1f;
            using (Font font = new Font(Grid.Font.FontFamily, Math.Max(6f, Grid.Font.SizeInPoints * Math.Min(1f, scale + 0.2f))))
            using (Font bold = new Font(font, FontStyle.Bold))
            // Each cell's text is wrapped within its column; a row is as tall as its tallest cell.
            using (StringFormat format = new StringFormat())
            {
                float y = area.Top;
                y += DrawLine(e.Graphics, bold, format, area.Left, y, scale, area.Bottom - y, c => c.Header.Caption);
                e.Graphics.DrawLine(Pens.Black, area.Left, y - 1, area.Right, y - 1);
                float first = y;
                // A row whose wrapped text does not fit above the page's bottom starts the next page; only one taller than a page is cut.
                while (nextRow < rows.Count && (y == first || y + DrawLine(e.Graphics, font, format, area.Left, y, scale, area.Height, c => rows[nextRow].Cells[c].Text, false) <= area.Bottom))
                {
                    UltraGridRow row = rows[nextRow++];
                    y += DrawLine(e.Graphics, font, format, area.Left, y, scale, area.Bottom - y, c => row.Cells[c].Text);
                }
            }
            e.HasMorePages = nextRow < rows.Count;
        }

        // Draws the line (unless not draw) and gives the height it takes.
        private float DrawLine(Graphics g, Font font, StringFormat format, float x, float y, float scale, float height, Func<UltraGridColumn, string> text, bool draw = true)
        {
            float used = font.GetHeight(g);
            foreach (UltraGridColumn column in columns)
            {
                float width = Math.Max(column.Width, 1) * scale;
                used = Math.Max(used, DrawText(g, text(column), font, new RectangleF(x, y, width - 2, height), format, draw));
                x += width;
            }
            return used + 2;
        }
    }
}
