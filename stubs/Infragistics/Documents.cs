// Stand-in for Infragistics.Documents (Report to PDF, Excel workbook), the grid's Excel exporter and the data-source namespaces.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using Infragistics.Documents.Excel;
using Infragistics.Documents.Report;
using Infragistics.Documents.Report.Section;

namespace Infragistics.Documents.Report
{
    /// <summary>
    /// Only PDF can be chosen in this stub, while Infragistics' FileFormat also offers XPS.
    /// </summary>
    public enum FileFormat { PDF }
    public enum PageOrientation { Portrait, Landscape }

    public class PageSize
    {
        public PageSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; private set; }
        public double Height { get; private set; }
    }

    // Page sizes in points (1/72 inch).
    public static class PageSizes
    {
        public static PageSize Letter { get { return new PageSize(612, 792); } }
    }

    public interface ICanvas
    {
        Graphics CreateGraphics();
    }
}

namespace Infragistics.Documents.Report.Section
{
    public class PageMargins
    {
        public double Left { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double Bottom { get; set; }

        public double All
        {
            get { return Left; }
            set { Left = Right = Top = Bottom = value; }
        }
    }

    public interface ISection
    {
        PageSize PageSize { get; set; }
        PageOrientation PageOrientation { get; set; }
        PageMargins PageMargins { get; }
        ICanvas AddCanvas();
    }

    // A report of sections; each canvas drawn on becomes one page of the published PDF.
    // It lives here because src/ also imports a namespace Infragistics.Documents.Report.Report.
    public class Report
    {
        private const float Scale = 2f;
        private readonly List<ReportSection> sections = new List<ReportSection>();

        public ISection AddSection()
        {
            ReportSection section = new ReportSection();
            sections.Add(section);
            return section;
        }

        /// <summary>
        /// The format argument is ignored, and a PDF is written in every case. Each canvas becomes
        /// one page holding a single JPEG of its bitmap at two pixels per point, so drawn text ends
        /// up as pixels. Infragistics' Report publishes drawn text and lines as document content.
        /// </summary>
        public void Publish(string fileName, FileFormat format)
        {
            List<byte[]> objects = new List<byte[]>();
            List<int> pageIds = new List<int>();
            foreach (ReportSection section in sections)
            {
                double width = section.PageOrientation == PageOrientation.Landscape ? section.PageSize.Height : section.PageSize.Width;
                double height = section.PageOrientation == PageOrientation.Landscape ? section.PageSize.Width : section.PageSize.Height;
                foreach (Canvas canvas in section.Canvases)
                {
                    byte[] jpeg;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        canvas.Bitmap.Save(ms, ImageFormat.Jpeg);
                        jpeg = ms.ToArray();
                    }
                    double w = canvas.Bitmap.Width / Scale, h = canvas.Bitmap.Height / Scale;
                    int imageId = objects.Count + 3;
                    objects.Add(Stream("<< /Type /XObject /Subtype /Image /Width " + canvas.Bitmap.Width + " /Height " + canvas.Bitmap.Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode", jpeg));
                    string draw = string.Format(System.Globalization.CultureInfo.InvariantCulture, "q {0:0.##} 0 0 {1:0.##} {2:0.##} {3:0.##} cm /Im0 Do Q", w, h, section.PageMargins.Left, height - section.PageMargins.Top - h);
                    objects.Add(Stream("<<", Encoding.ASCII.GetBytes(draw)));
                    pageIds.Add(objects.Count + 3);
                    objects.Add(Encoding.ASCII.GetBytes(string.Format(System.Globalization.CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /XObject << /Im0 {2} 0 R >> >> /Contents {3} 0 R >>", width, height, imageId, imageId + 1)));
                }
            }
            List<string> kids = pageIds.ConvertAll(id => id + " 0 R");
            objects.Insert(0, Encoding.ASCII.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"));
            objects.Insert(1, Encoding.ASCII.GetBytes("<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>"));
            using (FileStream file = File.Create(fileName))
            {
                List<long> offsets = new List<long>();
                Write(file, "%PDF-1.4\n");
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(file.Position);
                    Write(file, (i + 1) + " 0 obj\n");
                    file.Write(objects[i], 0, objects[i].Length);
                    Write(file, "\nendobj\n");
                }
                long xref = file.Position;
                StringBuilder table = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets) table.Append(offset.ToString("D10") + " 00000 n \n");
                table.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Write(file, table.ToString());
            }
        }

        private static byte[] Stream(string dictionary, byte[] data)
        {
            byte[] head = Encoding.ASCII.GetBytes(dictionary + " /Length " + data.Length + " >>\nstream\n");
            byte[] tail = Encoding.ASCII.GetBytes("\nendstream");
            byte[] all = new byte[head.Length + data.Length + tail.Length];
            head.CopyTo(all, 0);
            data.CopyTo(all, head.Length);
            tail.CopyTo(all, head.Length + data.Length);
            return all;
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private class ReportSection : ISection
        {
            private readonly PageMargins margins = new PageMargins();
            public readonly List<Canvas> Canvases = new List<Canvas>();

            public ReportSection() { PageSize = PageSizes.Letter; }

            public PageSize PageSize { get; set; }
            public PageOrientation PageOrientation { get; set; }
            public PageMargins PageMargins { get { return margins; } }

            public ICanvas AddCanvas()
            {
                double width = (PageOrientation == PageOrientation.Landscape ? PageSize.Height : PageSize.Width) - margins.Left - margins.Right;
                double height = (PageOrientation == PageOrientation.Landscape ? PageSize.Width : PageSize.Height) - margins.Top - margins.Bottom;
                Canvas canvas = new Canvas((int)(Math.Max(width, 1) * Scale), (int)(Math.Max(height, 1) * Scale));
                Canvases.Add(canvas);
                return canvas;
            }
        }

        private class Canvas : ICanvas
        {
            public readonly Bitmap Bitmap;

            public Canvas(int width, int height)
            {
                Bitmap = new Bitmap(width, height);
                using (Graphics g = Graphics.FromImage(Bitmap)) g.Clear(Color.White);
            }

            // Drawing units are points of the page's printable area.
            public Graphics CreateGraphics()
            {
                Graphics g = Graphics.FromImage(Bitmap);
                g.ScaleTransform(Scale, Scale);
                return g;
            }
        }
    }
}

namespace Infragistics.Documents.Report.Report
{
    internal static class StandIn { }
}

namespace Infragistics.Documents.Report.Document
{
    internal static class StandIn { }
}

namespace Infragistics.Documents.Report.Text
{
    internal static class StandIn { }
}

namespace Infragistics.Documents.Word
{
    internal static class StandIn { }
}

namespace Infragistics.Documents.Excel
{
    // A one-sheet table of texts saved as an Excel 2003 XML spreadsheet.
    public class Workbook
    {
        /// <summary>
        /// This stub holds a single sheet as plain rows of strings. Infragistics' Workbook keeps
        /// its data in a Worksheets collection of typed cells.
        /// </summary>
        private readonly List<string[]> rows = new List<string[]>();

        public string SheetName { get; set; }
        public List<string[]> Rows { get { return rows; } }

        /// <summary>
        /// Excel 2003 XML Spreadsheet markup is written whatever the file's extension, and every
        /// cell is typed String. Infragistics' Workbook.Save writes the binary .xls or the .xlsx
        /// format and keeps numbers and dates as such.
        /// </summary>
        public void Save(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(fileName, settings))
            {
                const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                w.WriteStartElement("Worksheet", ss);
                w.WriteAttributeString("Name", ss, string.IsNullOrEmpty(SheetName) ? "Sheet1" : SheetName);
                w.WriteStartElement("Table", ss);
                foreach (string[] row in rows)
                {
                    w.WriteStartElement("Row", ss);
                    foreach (string text in row)
                    {
                        w.WriteStartElement("Cell", ss);
                        w.WriteStartElement("Data", ss);
                        w.WriteAttributeString("Type", ss, "String");
                        w.WriteString(text ?? "");
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }
    }
}

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    // Exports the grid's visible columns (captions first) and filtered-in rows as shown text.
    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter() { }
        public UltraGridExcelExporter(IContainer container) { container.Add(this); }

        /// <summary>
        /// Only the shown text of each visible cell is copied, with captions as the first row. Cell
        /// values, number formats and appearances are dropped, unlike Infragistics' exporter, which
        /// carries them into the sheet.
        /// </summary>
        public Workbook Export(UltraGrid grid)
        {
            Workbook workbook = new Workbook();
            List<UltraGridColumn> columns = grid.VisibleColumns;
            workbook.Rows.Add(columns.ConvertAll(c => c.Header.Caption).ToArray());
            foreach (UltraGridRow row in grid.VisibleRows)
            {
                workbook.Rows.Add(columns.ConvertAll(c => row.Cells[c].Text).ToArray());
            }
            return workbook;
        }

        public Workbook Export(UltraGrid grid, string fileName)
        {
            Workbook workbook = Export(grid);
            workbook.Save(fileName);
            return workbook;
        }
    }
}

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// This stub has an empty body and defines no bands, columns or rows. Infragistics'
    /// UltraDataSource holds such a schema and its data.
    /// </summary>
    public class UltraDataSource : Component
    {
        public UltraDataSource() { }
        public UltraDataSource(IContainer container) { container.Add(this); }
    }
}

namespace Infragistics.Win.DataSource
{
    internal static class StandIn { }
}
