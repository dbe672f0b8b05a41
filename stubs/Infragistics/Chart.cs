// Stand-in for Infragistics.Win.UltraWinChart and Infragistics.UltraChart.*: a plain line/bar/scatter chart of the bound table drawn with GDI+.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.Printing;

namespace Infragistics.UltraChart.Shared.Styles
{
    public enum AxisIntervalType { Ticks, Days, Weeks, Months, Years }
    public enum AxisLabelLayoutBehaviors { None, Auto }
    public enum AxisRangeType { Automatic, Custom }
    public enum AxisTickStyle { Smart, Percentage, DataInterval }
    /// <summary>
    /// The stub offers only these seven chart types, while the Infragistics ChartType enum has many
    /// more, such as PieChart and AreaChart.
    /// </summary>
    public enum ChartType { BarChart, BarChart3D, LineChart, LineChart3D, SplineChart, ScatterChart, ScatterLineChart }
    public enum ColorModels { CustomLinear, PureRandom }
    public enum LegendLocation { Top, Bottom, Left, Right }
    public enum LineDrawStyle { Solid, Dot, Dash }
    public enum PaintElementType { None, SolidFill, Gradient }
    public enum SymbolIcon { None, Random, Circle, Diamond, Plus, Square, Triangle, UpsideDownTriangle, X }
    public enum TextOrientation { Horizontal, VerticalLeftFacing, VerticalRightFacing }
}

namespace Infragistics.UltraChart.Shared.Serialization
{
    internal static class StandIn { }
}

namespace Infragistics.UltraChart.Resources
{
    internal static class StandIn { }
}

namespace Infragistics.UltraChart.Core
{
    // Maps a data value on an axis to a pixel position on the chart.
    public interface IAdvanceAxis
    {
        double MapMinimum { get; }
        double MapMaximum { get; }
        double Map(double value);
    }
}

namespace Infragistics.UltraChart.Core.Primitives
{
    public abstract class Primitive
    {
        private PaintElement pe = new PaintElement();
        public PaintElement PE { get { return pe; } set { pe = value ?? new PaintElement(); } }
        internal abstract void Draw(Graphics g);
    }

    public class Line : Primitive
    {
        public Line() { }
        public Line(Point p1, Point p2)
        {
            P1 = p1;
            P2 = p2;
        }

        public Point P1 { get; set; }
        public Point P2 { get; set; }

        internal override void Draw(Graphics g)
        {
            using (Pen pen = new Pen(PE.Stroke.IsEmpty ? Color.Black : PE.Stroke, Math.Max(1, PE.StrokeWidth)))
            {
                g.DrawLine(pen, P1, P2);
            }
        }
    }
}

namespace Infragistics.UltraChart.Shared.Events
{
    public class SceneGraph
    {
        internal readonly List<Primitive> Primitives = new List<Primitive>();
        public void Add(Primitive primitive) { Primitives.Add(primitive); }
    }

    public class SceneGraphGrid
    {
        internal readonly Dictionary<string, object> Items = new Dictionary<string, object>();
        public object this[string key] { get { object o; return Items.TryGetValue(key, out o) ? o : null; } }
    }

    public class FillSceneGraphEventArgs : EventArgs
    {
        public FillSceneGraphEventArgs(SceneGraph sceneGraph, SceneGraphGrid grid)
        {
            SceneGraph = sceneGraph;
            Grid = grid;
        }
        public SceneGraph SceneGraph { get; private set; }
        public SceneGraphGrid Grid { get; private set; }
    }

    public delegate void FillSceneGraphEventHandler(object sender, FillSceneGraphEventArgs e);
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    public class PaintElement
    {
        public PaintElementType ElementType { get; set; }
        public Color Fill { get; set; }
        public Color Stroke { get; set; }
        public int StrokeWidth { get; set; }
    }

    public class GradientEffect { }

    public class EffectsCollection : List<GradientEffect> { }

    public class ChartTextAppearance
    {
        public Font ChartTextFont { get; set; }
        public int Column { get; set; }
        public int Row { get; set; }
        public string ItemFormatString { get; set; }
        public bool Visible { get; set; }
    }

    public class ChartTextCollection : List<ChartTextAppearance> { }

    public class IconAppearance
    {
        public SymbolIcon Icon { get; set; }
        public PaintElement PE { get; set; }
    }

    public class LineAppearance
    {
        private readonly IconAppearance iconAppearance = new IconAppearance();
        public IconAppearance IconAppearance { get { return iconAppearance; } }
        public float SplineTension { get; set; }
        public int Thickness { get; set; } = 2;
    }

    public class LineAppearancesCollection : List<LineAppearance> { }

    public class LineChartAppearance
    {
        private readonly ChartTextCollection chartText = new ChartTextCollection();
        private readonly LineAppearancesCollection lineAppearances = new LineAppearancesCollection();
        public ChartTextCollection ChartText { get { return chartText; } }
        public LineAppearancesCollection LineAppearances { get { return lineAppearances; } }
        public int Thickness { get; set; } = 2;
        public bool TreatDateTimeAsString { get; set; }
    }

    public class AxisLabelLayoutAppearance
    {
        public AxisLabelLayoutBehaviors Behavior { get; set; }
    }

    public class AxisSeriesLabelsAppearance
    {
        private readonly AxisLabelLayoutAppearance layout = new AxisLabelLayoutAppearance();
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public string FormatString { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public AxisLabelLayoutAppearance Layout { get { return layout; } }
        public TextOrientation Orientation { get; set; }
    }

    public class AxisLabelsAppearance
    {
        private readonly AxisLabelLayoutAppearance layout = new AxisLabelLayoutAppearance();
        private readonly AxisSeriesLabelsAppearance seriesLabels = new AxisSeriesLabelsAppearance();
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public string ItemFormatString { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public AxisLabelLayoutAppearance Layout { get { return layout; } }
        public TextOrientation Orientation { get; set; }
        public AxisSeriesLabelsAppearance SeriesLabels { get { return seriesLabels; } }
        public bool Visible { get; set; } = true;
    }

    public class AxisMarginAppearance
    {
        public double Value { get; set; }
    }

    public class AxisMarginsAppearance
    {
        private readonly AxisMarginAppearance far = new AxisMarginAppearance();
        private readonly AxisMarginAppearance near = new AxisMarginAppearance();
        public AxisMarginAppearance Far { get { return far; } }
        public AxisMarginAppearance Near { get { return near; } }
    }

    public class GridlinesAppearance
    {
        public byte AlphaLevel { get; set; } = 255;
        public Color Color { get; set; } = Color.LightGray;
        public LineDrawStyle DrawStyle { get; set; }
        public int Thickness { get; set; } = 1;
        public bool Visible { get; set; }
    }

    public class ScrollScaleAppearance
    {
        public double Scale { get; set; } = 1;
        public bool Visible { get; set; }
    }

    public class AxisItem
    {
        private readonly AxisLabelsAppearance labels = new AxisLabelsAppearance();
        private readonly GridlinesAppearance majorGridLines = new GridlinesAppearance();
        private readonly GridlinesAppearance minorGridLines = new GridlinesAppearance();
        private readonly AxisMarginsAppearance margin = new AxisMarginsAppearance();
        private readonly ScrollScaleAppearance scrollScale = new ScrollScaleAppearance();

        public AxisLabelsAppearance Labels { get { return labels; } }
        public GridlinesAppearance MajorGridLines { get { return majorGridLines; } }
        public GridlinesAppearance MinorGridLines { get { return minorGridLines; } }
        public AxisMarginsAppearance Margin { get { return margin; } }
        public ScrollScaleAppearance ScrollScale { get { return scrollScale; } }
        public int LineThickness { get; set; } = 1;
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }
        public AxisRangeType RangeType { get; set; }
        public int TickmarkInterval { get; set; }
        public AxisIntervalType TickmarkIntervalType { get; set; }
        public AxisTickStyle TickmarkStyle { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class AxisAppearance
    {
        private readonly AxisItem x = new AxisItem(), y = new AxisItem(), z = new AxisItem(), x2 = new AxisItem(), y2 = new AxisItem(), z2 = new AxisItem();
        public Color BackColor { get; set; }
        public PaintElement PE { get; set; }
        public AxisItem X { get { return x; } }
        public AxisItem Y { get { return y; } }
        public AxisItem Z { get { return z; } }
        public AxisItem X2 { get { return x2; } }
        public AxisItem Y2 { get { return y2; } }
        public AxisItem Z2 { get { return z2; } }
    }

    public class ColorAppearance
    {
        public byte AlphaLevel { get; set; } = 255;
        public Color ColorBegin { get; set; }
        public Color ColorEnd { get; set; }
        public ColorModels ModelStyle { get; set; }
    }

    public class DataAppearance
    {
        public bool SwapRowsAndColumns { get; set; }
        public bool ZeroAligned { get; set; }
    }

    public class EffectsAppearance
    {
        private readonly EffectsCollection effects = new EffectsCollection();
        public EffectsCollection Effects { get { return effects; } }
    }

    public class LegendAppearance
    {
        public LegendLocation Location { get; set; } = LegendLocation.Right;
        public int SpanPercentage { get; set; } = 15;
        public bool Visible { get; set; }
    }

    public class ScrollbarAppearance
    {
        public bool Enabled { get; set; }
    }

    public class TitleAppearance
    {
        public int Extent { get; set; } = 20;
        public bool Visible { get; set; }
        public string Text { get; set; }
    }

    public class TooltipsAppearance
    {
        public Color HighlightFillColor { get; set; }
        public Color HighlightOutlineColor { get; set; }
    }
}

namespace Infragistics.Win.UltraWinChart
{
    // Each column after the first (the X value: date, number or row position) is a series of numeric values.
    public class UltraChart : Control, ISupportInitialize
    {
        /// <summary>
        /// The stub colours series from this fixed six-colour palette and ignores the ColorModel
        /// settings, whereas Infragistics UltraChart takes series colours from its ColorModel.
        /// </summary>
        private static readonly Color[] Palette = { Color.RoyalBlue, Color.Firebrick, Color.ForestGreen, Color.DarkOrange, Color.Purple, Color.Teal };
        private readonly AxisAppearance axis = new AxisAppearance();
        private readonly ColorAppearance colorModel = new ColorAppearance();
        private readonly DataAppearance data = new DataAppearance();
        private readonly EffectsAppearance effects = new EffectsAppearance();
        private readonly LegendAppearance legend = new LegendAppearance();
        private readonly ScrollbarAppearance horizontalScroll = new ScrollbarAppearance();
        private readonly ScrollbarAppearance verticalScroll = new ScrollbarAppearance();
        private readonly TitleAppearance titleTop = new TitleAppearance();
        private readonly TooltipsAppearance tooltips = new TooltipsAppearance();
        private LineChartAppearance lineChart = new LineChartAppearance();
        private PrintDocument printDocument;
        private object dataSource;

        public UltraChart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
        }

        public AutoSizeMode AutoSizeMode { get; set; }
        public AxisAppearance Axis { get { return axis; } }
        public ChartType ChartType { get; set; } = ChartType.LineChart;
        public ColorAppearance ColorModel { get { return colorModel; } }
        public DataAppearance Data { get { return data; } }
        public EffectsAppearance Effects { get { return effects; } }
        public ScrollbarAppearance HorizontalScroll { get { return horizontalScroll; } }
        public ScrollbarAppearance VerticalScroll { get { return verticalScroll; } }
        public LegendAppearance Legend { get { return legend; } }
        public TitleAppearance TitleTop { get { return titleTop; } }
        public TooltipsAppearance Tooltips { get { return tooltips; } }
        public LineChartAppearance LineChart { get { return lineChart; } set { lineChart = value ?? new LineChartAppearance(); Invalidate(); } }
        public object DataSource { get { return dataSource; } set { dataSource = value; Invalidate(); } }

        public event FillSceneGraphEventHandler FillSceneGraph;

        public void BeginInit() { }
        public void EndInit() { }

        public PrintDocument PrintDocument
        {
            get
            {
                if (printDocument == null)
                {
                    printDocument = new PrintDocument();
                    printDocument.PrintPage += (s, e) => Render(e.Graphics, e.MarginBounds);
                }
                return printDocument;
            }
        }

        public void InvalidateLayers() { Invalidate(); }

        public void RenderPdfFriendlyGraphics(Graphics g, int width, int height)
        {
            Render(g, new Rectangle(0, 0, width, height));
        }

        public void SaveTo(string fileName, ImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(Width, 100), Math.Max(Height, 100)))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    Render(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
                }
                bmp.Save(fileName, format);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Render(e.Graphics, ClientRectangle);
        }

        private sealed class Scale : IAdvanceAxis
        {
            public double Min, Max;
            public double MapMinimum { get; set; }
            public double MapMaximum { get; set; }
            public double Map(double value) { return Max == Min ? MapMinimum : MapMinimum + (value - Min) / (Max - Min) * (MapMaximum - MapMinimum); }
        }

        private DataView View
        {
            get
            {
                DataView view = dataSource as DataView;
                if (view != null) return view;
                DataTable table = dataSource as DataTable;
                if (table != null) return table.DefaultView;
                DataSet set = dataSource as DataSet;
                return set != null && set.Tables.Count > 0 ? set.Tables[0].DefaultView : null;
            }
        }

        private static double? ToNumber(object o)
        {
            if (o == null || o == DBNull.Value) return null;
            if (o is DateTime) return ((DateTime)o).Ticks;
            double d;
            return double.TryParse(Convert.ToString(o, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : (double?)null;
        }

        private void Render(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush back = new SolidBrush(BackColor))
            {
                g.FillRectangle(back, bounds);
            }
            DataView view = View;
            if (view == null || view.Table.Columns.Count == 0) return;
            DataColumn xColumn = view.Table.Columns[0];
            bool xIsDate = xColumn.DataType == typeof(DateTime);
            bool xIsNumber = xIsDate || view.Cast<DataRowView>().All(r => ToNumber(r[0]) != null);
            double[] xs = view.Cast<DataRowView>().Select((r, i) => xIsNumber ? ToNumber(r[0]) ?? i : i).ToArray();
            var series = new List<KeyValuePair<string, double?[]>>();
            for (int c = 1; c < view.Table.Columns.Count; c++)
            {
                double?[] ys = view.Cast<DataRowView>().Select(r => ToNumber(r[c])).ToArray();
                if (ys.Any(v => v.HasValue)) series.Add(new KeyValuePair<string, double?[]>(view.Table.Columns[c].ColumnName, ys));
            }

            // The legend is always placed to the right of the plot, whatever Legend.Location says,
            // unlike Infragistics, which puts it at the chosen side.
            int legendWidth = legend.Visible && series.Count > 0 ? Math.Max(80, bounds.Width * legend.SpanPercentage / 100) : 0;
            // When TitleTop is visible, the stub only reserves its Extent as space above the plot
            // and never draws TitleTop.Text, whereas Infragistics draws the title text there.
            int top = bounds.Top + (titleTop.Visible ? titleTop.Extent : 10);
            Rectangle plot = Rectangle.FromLTRB(bounds.Left + 60, top, bounds.Right - 10 - legendWidth, bounds.Bottom - 40);
            if (plot.Width < 10 || plot.Height < 10) return;

            Scale sx = new Scale { MapMinimum = plot.Left, MapMaximum = plot.Right };
            Scale sy = new Scale { MapMinimum = plot.Bottom, MapMaximum = plot.Top };
            if (axis.X.RangeType == AxisRangeType.Custom && axis.X.RangeMax > axis.X.RangeMin)
            {
                sx.Min = axis.X.RangeMin;
                sx.Max = axis.X.RangeMax;
            }
            else if (xs.Length > 0)
            {
                // BarChart3D and LineChart3D are drawn as flat 2D charts here, while Infragistics
                // renders these types in 3D.
                sx.Min = xs.Min() - (ChartType == ChartType.BarChart || ChartType == ChartType.BarChart3D ? 0.5 : 0);
                sx.Max = xs.Max() + (ChartType == ChartType.BarChart || ChartType == ChartType.BarChart3D ? 0.5 : 0);
            }
            double[] all = series.SelectMany(s => s.Value.Where(v => v.HasValue).Select(v => v.Value)).ToArray();
            if (axis.Y.RangeType == AxisRangeType.Custom && axis.Y.RangeMax > axis.Y.RangeMin)
            {
                sy.Min = axis.Y.RangeMin;
                sy.Max = axis.Y.RangeMax;
            }
            else if (all.Length > 0)
            {
                sy.Min = data.ZeroAligned ? Math.Min(0, all.Min()) : all.Min();
                sy.Max = all.Max();
                double pad = (sy.Max - sy.Min) * 0.05;
                if (pad == 0) pad = 1;
                sy.Min -= data.ZeroAligned && sy.Min == 0 ? 0 : pad;
                sy.Max += pad;
            }

            DrawAxes(g, plot, sx, sy, xIsDate);
            for (int s = 0; s < series.Count; s++)
            {
                DrawSeries(g, plot, sx, sy, xs, series[s].Value, Palette[s % Palette.Length], s, series.Count);
            }
            if (legendWidth > 0) DrawLegend(g, new Rectangle(plot.Right + 10, plot.Top, legendWidth, plot.Height), series.Select(s => s.Key).ToList());

            SceneGraph scene = new SceneGraph();
            SceneGraphGrid grid = new SceneGraphGrid();
            grid.Items["X"] = sx;
            grid.Items["Y"] = sy;
            if (FillSceneGraph != null) FillSceneGraph(this, new FillSceneGraphEventArgs(scene, grid));
            foreach (Primitive p in scene.Primitives)
            {
                p.Draw(g);
            }
        }

        private void DrawAxes(Graphics g, Rectangle plot, Scale sx, Scale sy, bool xIsDate)
        {
            // Grid lines here are always light gray and one pixel wide, and only the Y axis
            // DrawStyle is read; Infragistics applies each axis's own gridline Color, Thickness
            // and DrawStyle.
            using (Pen gridPen = new Pen(Color.LightGray) { DashStyle = axis.Y.MajorGridLines.DrawStyle == LineDrawStyle.Dot ? DashStyle.Dot : DashStyle.Solid })
            using (Font font = new Font(FontFamily.GenericSansSerif, 7f))
            {
                // Both axes always get six evenly spaced labels (five intervals) across the range,
                // and TickmarkInterval, TickmarkIntervalType and TickmarkStyle are ignored, unlike
                // Infragistics, which places ticks by those settings.
                const int ticks = 5;
                for (int i = 0; i <= ticks; i++)
                {
                    double vy = sy.Min + (sy.Max - sy.Min) * i / ticks;
                    float py = (float)sy.Map(vy);
                    if (axis.Y.MajorGridLines.Visible) g.DrawLine(gridPen, plot.Left, py, plot.Right, py);
                    if (axis.Y.Visible && axis.Y.Labels.Visible) UltraPrintDocument.DrawText(g, vy.ToString("0.##"), font, new RectangleF(plot.Left - 55, py - 6, 0, 0), null);
                    double vx = sx.Min + (sx.Max - sx.Min) * i / ticks;
                    float px = (float)sx.Map(vx);
                    if (axis.X.MajorGridLines.Visible) g.DrawLine(gridPen, px, plot.Top, px, plot.Bottom);
                    string label = xIsDate && vx >= DateTime.MinValue.Ticks && vx <= DateTime.MaxValue.Ticks ? new DateTime((long)vx).ToString("d") : vx.ToString("0.##");
                    if (axis.X.Visible && axis.X.Labels.Visible) UltraPrintDocument.DrawText(g, label, font, new RectangleF(px - 25, plot.Bottom + 4, 0, 0), null);
                }
                g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            }
        }

        private void DrawSeries(Graphics g, Rectangle plot, Scale sx, Scale sy, double[] xs, double?[] ys, Color color, int index, int count)
        {
            List<PointF> points = new List<PointF>();
            for (int i = 0; i < xs.Length; i++)
            {
                if (ys[i].HasValue) points.Add(new PointF((float)sx.Map(xs[i]), (float)sy.Map(ys[i].Value)));
            }
            if (points.Count == 0) return;
            // Bars here stand vertically from the X axis, side by side per row, whereas
            // Infragistics draws a BarChart with horizontal bars and uses ColumnChart for vertical
            // ones.
            if (ChartType == ChartType.BarChart || ChartType == ChartType.BarChart3D)
            {
                float slot = Math.Max(2f, plot.Width / (float)Math.Max(1, xs.Length) * 0.8f / count);
                using (Brush brush = new SolidBrush(color))
                {
                    foreach (PointF p in points)
                    {
                        float baseY = (float)sy.Map(Math.Max(sy.Min, 0));
                        g.FillRectangle(brush, p.X - slot * count / 2 + slot * index, Math.Min(p.Y, baseY), slot, Math.Abs(baseY - p.Y));
                    }
                }
                return;
            }
            LineAppearance line = lineChart.LineAppearances.FirstOrDefault();
            int thickness = line != null ? Math.Min(line.Thickness, lineChart.Thickness) : lineChart.Thickness;
            if (ChartType != ChartType.ScatterChart && thickness > 0 && points.Count > 1)
            {
                using (Pen pen = new Pen(color, thickness))
                {
                    if (ChartType == ChartType.SplineChart) g.DrawCurve(pen, points.ToArray());
                    else g.DrawLines(pen, points.ToArray());
                }
            }
            SymbolIcon icon = line != null ? line.IconAppearance.Icon : SymbolIcon.Circle;
            if (icon == SymbolIcon.None && ChartType != ChartType.ScatterChart) return;
            using (Brush brush = new SolidBrush(color))
            {
                foreach (PointF p in points)
                {
                    // Every point symbol is drawn as a 6-pixel filled circle, whatever
                    // IconAppearance.Icon names, while Infragistics draws the chosen shape, such
                    // as a diamond or square.
                    g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                }
            }
        }

        private static void DrawLegend(Graphics g, Rectangle area, List<string> names)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                for (int i = 0; i < names.Count; i++)
                {
                    using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                    {
                        g.FillRectangle(brush, area.Left, area.Top + i * 16 + 3, 10, 10);
                    }
                    UltraPrintDocument.DrawText(g, names[i], font, new RectangleF(area.Left + 14, area.Top + i * 16, 0, 0), null);
                }
            }
        }
    }
}
