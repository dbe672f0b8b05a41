// Stand-in for the Infragistics.Win.UltraWinGrid object model (layout, bands, columns, rows, cells, filters, sorting): plain .NET underneath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridOverride
    {
        private readonly AppearanceSet ap = new AppearanceSet();
        public Appearance ActiveCellAppearance { get { return ap[nameof(ActiveCellAppearance)]; } set { ap[nameof(ActiveCellAppearance)] = value; } }
        public Appearance ActiveRowAppearance { get { return ap[nameof(ActiveRowAppearance)]; } set { ap[nameof(ActiveRowAppearance)] = value; } }
        public Appearance CardAreaAppearance { get { return ap[nameof(CardAreaAppearance)]; } set { ap[nameof(CardAreaAppearance)] = value; } }
        public Appearance CellAppearance { get { return ap[nameof(CellAppearance)]; } set { ap[nameof(CellAppearance)] = value; } }
        public Appearance GroupByRowAppearance { get { return ap[nameof(GroupByRowAppearance)]; } set { ap[nameof(GroupByRowAppearance)] = value; } }
        public Appearance HeaderAppearance { get { return ap[nameof(HeaderAppearance)]; } set { ap[nameof(HeaderAppearance)] = value; } }
        public Appearance RowAppearance { get { return ap[nameof(RowAppearance)]; } set { ap[nameof(RowAppearance)] = value; } }
        public Appearance SelectedRowAppearance { get { return ap[nameof(SelectedRowAppearance)]; } set { ap[nameof(SelectedRowAppearance)] = value; } }
        public Appearance TemplateAddRowAppearance { get { return ap[nameof(TemplateAddRowAppearance)]; } set { ap[nameof(TemplateAddRowAppearance)] = value; } }
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public int CellPadding { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public FixedRowSortOrder FixedRowSortOrder { get; set; }
        public DefaultableBoolean GroupByColumnsHidden { get; set; }
        public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get; set; }
        public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public MergedCellContentArea MergedCellContentArea { get; set; }
        public MergedCellStyle MergedCellStyle { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSizing RowSizing { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
        public SupportDataErrorInfo SupportDataErrorInfo { get; set; }
        public TipStyle TipStyleHeader { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
    }

    public class GroupByBox
    {
        private readonly AppearanceSet ap = new AppearanceSet();
        public Appearance Appearance { get { return ap[nameof(Appearance)]; } set { ap[nameof(Appearance)] = value; } }
        public Appearance BandLabelAppearance { get { return ap[nameof(BandLabelAppearance)]; } set { ap[nameof(BandLabelAppearance)] = value; } }
        public Appearance PromptAppearance { get { return ap[nameof(PromptAppearance)]; } set { ap[nameof(PromptAppearance)] = value; } }
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    public class ValueListsCollection : IEnumerable<ValueList>
    {
        private readonly List<ValueList> lists = new List<ValueList>();

        public int Count { get { return lists.Count; } }
        public ValueList this[int index] { get { return lists[index]; } }
        public ValueList this[string key] { get { return lists.Find(v => string.Equals(v.Key, key, StringComparison.OrdinalIgnoreCase)); } }

        public ValueList Add(string key)
        {
            ValueList list = new ValueList(key);
            lists.Add(list);
            return list;
        }

        public bool Exists(string key) { return this[key] != null; }
        public void Remove(ValueList list) { lists.Remove(list); }
        public void Clear() { lists.Clear(); }
        public IEnumerator<ValueList> GetEnumerator() { return lists.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return lists.GetEnumerator(); }
    }

    public class UltraGridLayout
    {
        private readonly AppearanceSet ap = new AppearanceSet();
        private readonly BandsCollection bands;
        private readonly UltraGridOverride over = new UltraGridOverride();
        private readonly GroupByBox groupByBox = new GroupByBox();
        private readonly ValueListsCollection valueLists = new ValueListsCollection();
        private UIElement uiElement;

        public UltraGridLayout() : this(null, null) { }

        internal UltraGridLayout(UltraGridBase grid, string key)
        {
            Grid = grid;
            Key = key;
            bands = new BandsCollection(this);
        }

        public UltraGridBase Grid { get; private set; }
        public string Key { get; private set; }
        public BandsCollection Bands { get { return bands; } }
        public BandsCollection BandsSerializer { get { return bands; } }
        public UltraGridOverride Override { get { return over; } }
        public GroupByBox GroupByBox { get { return groupByBox; } }
        public ValueListsCollection ValueLists { get { return valueLists; } }
        public Appearance Appearance { get { return ap[nameof(Appearance)]; } set { ap[nameof(Appearance)] = value; } }
        public Appearance CaptionAppearance { get { return ap[nameof(CaptionAppearance)]; } set { ap[nameof(CaptionAppearance)] = value; } }
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public Scrollbars Scrollbars { get; set; }
        public TabNavigation TabNavigation { get; set; }
        public bool UseFixedHeaders { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }

        // The whole grid area; ElementFromPoint finds the cell or header under a point.
        public UIElement UIElement
        {
            get
            {
                if (uiElement == null && Grid != null)
                {
                    uiElement = new UIElement(Grid, Grid.ClientRectangle, Grid);
                    uiElement.HitTest = Grid.ElementFromPoint;
                }
                return uiElement;
            }
        }

        // Copies column order, captions, visibility, widths, formats and sorting from another layout.
        public void Load(UltraGridLayout source, PropertyCategories categories)
        {
            // The categories argument is ignored in this stub. It always copies AutoFitStyle,
            // CaptionVisible and each band's columns and sorting. In Infragistics, the
            // PropertyCategories flags decide which parts of the source layout are loaded.
            if (source == null || source == this) return;
            AutoFitStyle = source.AutoFitStyle;
            CaptionVisible = source.CaptionVisible;
            for (int b = 0; b < source.Bands.Count; b++)
            {
                UltraGridBand from = source.Bands[b];
                UltraGridBand to = b < bands.Count ? bands[b] : bands.AddBand(new UltraGridBand(from.Key, -1));
                to.CopyFrom(from);
            }
            if (Grid != null) Grid.OnLayoutChanged(true);
        }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly List<UltraGridBand> bands = new List<UltraGridBand>();
        private readonly UltraGridLayout layout;

        internal BandsCollection(UltraGridLayout layout)
        {
            this.layout = layout;
            AddBand(new UltraGridBand("", -1));
        }

        public int Count { get { return bands.Count; } }
        public UltraGridBand this[int index] { get { return bands[index]; } }
        public UltraGridBand this[string key] { get { return bands.Find(b => string.Equals(b.Key, key, StringComparison.OrdinalIgnoreCase)); } }

        // Designer bands replace the empty default band at the same position.
        public void Add(UltraGridBand band)
        {
            if (bands.Count == 1 && bands[0].Columns.Count == 0)
            {
                bands[0] = band;
                band.Attach(layout, 0);
            }
            else
            {
                AddBand(band);
            }
        }

        internal UltraGridBand AddBand(UltraGridBand band)
        {
            bands.Add(band);
            band.Attach(layout, bands.Count - 1);
            return band;
        }

        public IEnumerator<UltraGridBand> GetEnumerator() { return bands.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return bands.GetEnumerator(); }
    }

    public class BandHeader
    {
        private readonly AppearanceSet ap = new AppearanceSet();
        public Appearance Appearance { get { return ap[nameof(Appearance)]; } set { ap[nameof(Appearance)] = value; } }
        public string Caption { get; set; }
    }

    public class UltraGridBand
    {
        private readonly ColumnsCollection columns;
        private readonly SortedColumnsCollection sortedColumns;
        private readonly ColumnFiltersCollection columnFilters;
        private readonly UltraGridOverride over = new UltraGridOverride();
        private readonly BandHeader header = new BandHeader();

        public UltraGridBand() : this("", -1) { }

        /// <summary>
        /// The parentIndex argument is ignored in this stub, so no band ever gets a parent band. In
        /// Infragistics, this argument names the parent of a child band in a hierarchical layout.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            columns = new ColumnsCollection(this);
            sortedColumns = new SortedColumnsCollection(this);
            columnFilters = new ColumnFiltersCollection(this);
        }

        public string Key { get; set; }
        public int Index { get; private set; }
        public UltraGridLayout Layout { get; private set; }
        public ColumnsCollection Columns { get { return columns; } }
        public SortedColumnsCollection SortedColumns { get { return sortedColumns; } }
        public ColumnFiltersCollection ColumnFilters { get { return columnFilters; } }
        public UltraGridOverride Override { get { return over; } }
        public BandHeader Header { get { return header; } }
        public int ColHeaderLines { get; set; }
        public bool GroupHeadersVisible { get; set; }
        public bool Hidden { get; set; }

        internal UltraGridBase Grid { get { return Layout == null ? null : Layout.Grid; } }

        internal void Attach(UltraGridLayout layout, int index)
        {
            Layout = layout;
            Index = index;
        }

        public void ResetSortedColumns()
        {
            sortedColumns.Clear();
        }

        // Adds a new row to the bound list and makes it the active row.
        public UltraGridRow AddNew()
        {
            return Grid == null ? null : Grid.AddNewRow(this);
        }

        internal void Changed(bool order)
        {
            if (Grid != null && Layout == Grid.DisplayLayout) Grid.OnLayoutChanged(order);
        }

        internal void CopyFrom(UltraGridBand from)
        {
            ColHeaderLines = from.ColHeaderLines;
            foreach (UltraGridColumn source in from.Columns.InOrder())
            {
                if (!columns.Exists(source.Key) && Grid != null && !source.AddedByCode) continue;
                UltraGridColumn target = columns.Exists(source.Key) ? columns[source.Key] : columns.AddCopyTarget(source.Key);
                target.AddedByCode = target.AddedByCode || source.AddedByCode;
                target.CopyFrom(source);
                columns.MoveTo(target, source.Header.VisiblePosition);
            }
            sortedColumns.CopyFrom(from.SortedColumns);
        }
    }

    public class ColumnHeader
    {
        private readonly AppearanceSet ap = new AppearanceSet();
        private readonly UltraGridColumn column;
        private string caption;
        private int pendingPosition = -1;

        internal ColumnHeader(UltraGridColumn column) { this.column = column; }

        public UltraGridColumn Column { get { return column; } }
        public UltraGridBand Band { get { return column.Band; } }
        public Appearance Appearance { get { return ap[nameof(Appearance)]; } set { ap[nameof(Appearance)] = value; } }
        public bool Fixed { get; set; }
        public string ToolTipText { get; set; }

        public string Caption
        {
            get { return caption ?? column.Key; }
            set { caption = value; column.Changed(false); }
        }

        // The place among the band's columns; setting it moves the column there.
        public int VisiblePosition
        {
            get { return column.Band == null ? pendingPosition : column.Band.Columns.PositionOf(column); }
            set
            {
                if (column.Band == null) pendingPosition = value;
                else column.Band.Columns.MoveTo(column, value);
            }
        }

        internal int PendingPosition { get { return pendingPosition; } }
    }

    public class MergedCellAppearanceHolder
    {
        public Cursor Cursor { get; set; }
    }

    public class UltraGridColumn
    {
        private readonly AppearanceSet ap = new AppearanceSet();
        private readonly ColumnHeader header;
        private bool hidden;
        private int width = 100;
        private object format;
        private Type dataType;
        private IValueList valueList;
        private readonly MergedCellAppearanceHolder mergedCellAppearance = new MergedCellAppearanceHolder();

        public UltraGridColumn() : this("") { }

        public UltraGridColumn(string key)
        {
            Key = key;
            header = new ColumnHeader(this);
        }

        public UltraGridColumn(string key, int groupByIndex, object valueList, int sortedIndex, SortIndicator sortIndicator, bool hidden) : this(key)
        {
            this.valueList = valueList as IValueList;
            SortPosition = sortedIndex;
            SortIndicator = sortIndicator;
            this.hidden = hidden;
        }

        public string Key { get; private set; }
        public UltraGridBand Band { get; internal set; }
        public UltraGridLayout Layout { get { return Band == null ? null : Band.Layout; } }
        public ColumnHeader Header { get { return header; } }
        public int Index { get { return Band == null ? -1 : Band.Columns.IndexOf(this); } }
        public SortIndicator SortIndicator { get; set; }
        public IComparer SortComparer { get; set; }
        public IComparer RowFilterComparer { get; set; }
        public ColumnStyle Style { get; set; }
        public object Tag { get; set; }
        public Activation CellActivation { get; set; }
        public Appearance CellAppearance { get { return ap[nameof(CellAppearance)]; } set { ap[nameof(CellAppearance)] = value; } }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public int MaxWidth { get; set; }
        public int MinWidth { get; set; }
        public MergedCellContentArea MergedCellContentArea { get; set; }
        public MergedCellEvaluationType MergedCellEvaluationType { get; set; }
        public MergedCellStyle MergedCellStyle { get; set; }
        public MergedCellAppearanceHolder MergedCellAppearance { get { return mergedCellAppearance; } }
        internal PropertyDescriptor Property { get; set; }
        internal int SortPosition { get; private set; }
        internal bool AddedByCode { get; set; }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; Changed(false); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(false); }
        }

        public object Format
        {
            get { return format; }
            set { format = value; Changed(false); }
        }

        public Type DataType
        {
            get { return dataType ?? (Property != null ? Property.PropertyType : typeof(string)); }
            set { dataType = value; }
        }

        public IValueList ValueList
        {
            get { return valueList; }
            set { valueList = value; Changed(false); }
        }

        // Sizes the column to the longest text of its header and cells.
        public void PerformAutoResize(PerformAutoSizeType type, bool includeHeader)
        {
            // The type argument is ignored in this stub. It always measures the text of every row
            // in the grid's Rows and then adds 12 pixels. In Infragistics,
            // PerformAutoSizeType.VisibleRows limits the measuring to the rows on screen.
            UltraGridBase grid = Band == null ? null : Band.Grid;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                Font font = grid != null ? grid.Font : Control.DefaultFont;
                float max = includeHeader ? g.MeasureString(header.Caption, font).Width : 0;
                if (grid != null)
                {
                    foreach (UltraGridRow row in grid.Rows)
                    {
                        max = Math.Max(max, g.MeasureString(row.Cells[this].Text, font).Width);
                    }
                }
                Width = (int)max + 12;
            }
        }

        public void PerformAutoResize(PerformAutoSizeType type) { PerformAutoResize(type, true); }
        public void PerformAutoResize() { PerformAutoResize(PerformAutoSizeType.AllRows, true); }

        internal void SetWidth(int value) { width = value; }

        internal void Changed(bool order)
        {
            if (Band != null) Band.Changed(order);
        }

        internal void CopyFrom(UltraGridColumn c)
        {
            hidden = c.hidden;
            width = c.width;
            format = c.format;
            dataType = c.dataType;
            valueList = c.valueList;
            SortIndicator = c.SortIndicator;
            SortComparer = c.SortComparer;
            RowFilterComparer = c.RowFilterComparer;
            Style = c.Style;
            CellActivation = c.CellActivation;
            CellClickAction = c.CellClickAction;
            AllowRowFiltering = c.AllowRowFiltering;
            header.Caption = c.header.Caption;
            header.Appearance = c.header.Appearance;
            header.Fixed = c.header.Fixed;
            header.ToolTipText = c.header.ToolTipText;
        }

        public override string ToString() { return Key; }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand band;
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();
        private readonly List<UltraGridColumn> order = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBand band) { this.band = band; }

        public int Count { get { return columns.Count; } }
        public UltraGridColumn this[int index] { get { return columns[index]; } }

        public UltraGridColumn this[string key]
        {
            get
            {
                int i = IndexOf(key);
                if (i < 0) throw new ArgumentException("Key not found: " + key, "key");
                return columns[i];
            }
        }

        public UltraGridColumn this[object key]
        {
            get
            {
                if (key is UltraGridColumn) return (UltraGridColumn)key;
                if (key is int) return this[(int)key];
                return this[Convert.ToString(key)];
            }
        }

        public UltraGridColumn Add(string key)
        {
            UltraGridColumn column = Attach(new UltraGridColumn(key));
            column.AddedByCode = true;
            band.Changed(false);
            return column;
        }

        public UltraGridColumn Add(string key, string caption)
        {
            UltraGridColumn column = Add(key);
            column.Header.Caption = caption;
            return column;
        }

        // Designer columns, placed by the positions set on their headers before they were added.
        public void AddRange(object[] newColumns)
        {
            List<UltraGridColumn> added = new List<UltraGridColumn>();
            foreach (object o in newColumns)
            {
                UltraGridColumn column = (UltraGridColumn)o;
                columns.Add(column);
                column.Band = band;
                added.Add(column);
            }
            List<UltraGridColumn> sortedByDesigner = added.FindAll(c => c.SortIndicator == SortIndicator.Ascending || c.SortIndicator == SortIndicator.Descending);
            sortedByDesigner.Sort((a, b) => a.SortPosition.CompareTo(b.SortPosition));
            foreach (UltraGridColumn column in sortedByDesigner) band.SortedColumns.Add(column, column.SortIndicator == SortIndicator.Descending);
            List<UltraGridColumn> sorted = new List<UltraGridColumn>(added);
            sorted.Sort((a, b) => a.Header.PendingPosition != b.Header.PendingPosition ? a.Header.PendingPosition.CompareTo(b.Header.PendingPosition) : added.IndexOf(a).CompareTo(added.IndexOf(b)));
            order.AddRange(sorted);
            band.Changed(false);
        }

        public bool Exists(string key) { return IndexOf(key) >= 0; }
        public int IndexOf(string key) { return columns.FindIndex(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(UltraGridColumn column) { return columns.IndexOf(column); }

        public void Remove(UltraGridColumn column)
        {
            columns.Remove(column);
            order.Remove(column);
            band.Changed(false);
        }

        public void Remove(string key)
        {
            if (Exists(key)) Remove(this[key]);
        }

        public IEnumerator<UltraGridColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }

        internal UltraGridColumn Attach(UltraGridColumn column)
        {
            columns.Add(column);
            order.Add(column);
            column.Band = band;
            return column;
        }

        internal UltraGridColumn AddCopyTarget(string key) { return Attach(new UltraGridColumn(key)); }

        internal void Detach(UltraGridColumn column)
        {
            columns.Remove(column);
            order.Remove(column);
        }

        internal List<UltraGridColumn> InOrder() { return new List<UltraGridColumn>(order); }
        internal int PositionOf(UltraGridColumn column) { return order.IndexOf(column); }

        internal void MoveTo(UltraGridColumn column, int position)
        {
            order.Remove(column);
            order.Insert(Math.Max(0, Math.Min(position, order.Count)), column);
            band.Changed(false);
        }
    }

    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand band;
        private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

        internal SortedColumnsCollection(UltraGridBand band) { this.band = band; }

        public int Count { get { return columns.Count; } }
        public UltraGridColumn this[int index] { get { return columns[index]; } }

        public UltraGridColumn Add(string key, bool descending) { return Add(band.Columns[key], descending); }
        /// <summary>
        /// The groupBy argument is ignored here and in the next overload, so the column is only
        /// sorted. In Infragistics, passing true also groups the rows by that column.
        /// </summary>
        public UltraGridColumn Add(string key, bool descending, bool groupBy) { return Add(band.Columns[key], descending); }
        public UltraGridColumn Add(UltraGridColumn column, bool descending, bool groupBy) { return Add(column, descending); }

        public UltraGridColumn Add(UltraGridColumn column, bool descending)
        {
            if (!columns.Contains(column)) columns.Add(column);
            column.SortIndicator = descending ? SortIndicator.Descending : SortIndicator.Ascending;
            band.Changed(true);
            return column;
        }

        public void Remove(UltraGridColumn column)
        {
            columns.Remove(column);
            column.SortIndicator = SortIndicator.None;
            band.Changed(true);
        }

        public void Clear()
        {
            foreach (UltraGridColumn column in columns) column.SortIndicator = SortIndicator.None;
            columns.Clear();
            band.Changed(true);
        }

        public bool Contains(UltraGridColumn column) { return columns.Contains(column); }

        // Sorts the rows again, for example after the data changed.
        public void RefreshSort(bool regroup) { band.Changed(true); }

        public IEnumerator<UltraGridColumn> GetEnumerator() { return columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return columns.GetEnumerator(); }

        internal void CopyFrom(SortedColumnsCollection from)
        {
            foreach (UltraGridColumn column in columns) column.SortIndicator = SortIndicator.None;
            columns.Clear();
            foreach (UltraGridColumn source in from.columns)
            {
                if (!band.Columns.Exists(source.Key)) continue;
                UltraGridColumn column = band.Columns[source.Key];
                column.SortIndicator = source.SortIndicator;
                columns.Add(column);
            }
            band.Changed(true);
        }

        // Compares two rows by the sorted columns, using a column's SortComparer when it has one.
        internal int Compare(UltraGridRow x, UltraGridRow y)
        {
            foreach (UltraGridColumn column in columns)
            {
                int result;
                if (column.SortComparer != null) result = column.SortComparer.Compare(x.Cells[column], y.Cells[column]);
                else result = ValueComparer.Compare(x.Cells[column].Value, y.Cells[column].Value);
                if (result != 0) return column.SortIndicator == SortIndicator.Descending ? -result : result;
            }
            return x.ListIndex.CompareTo(y.ListIndex);
        }
    }

    internal static class ValueComparer
    {
        public static int Compare(object a, object b)
        {
            bool nullA = a == null || a is DBNull, nullB = b == null || b is DBNull;
            if (nullA || nullB) return nullA == nullB ? 0 : (nullA ? -1 : 1);
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            double da, db;
            if (IsNumber(a, out da) && IsNumber(b, out db)) return da.CompareTo(db);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool IsNumber(object o, out double d)
        {
            if (o is string) return double.TryParse((string)o, NumberStyles.Any, CultureInfo.CurrentCulture, out d);
            try
            {
                d = Convert.ToDouble(o, CultureInfo.CurrentCulture);
                return !(o is DateTime) && !(o is bool);
            }
            catch (Exception)
            {
                d = 0;
                return false;
            }
        }
    }

    public class FilterCondition
    {
        public FilterCondition() { }

        public FilterCondition(FilterComparisionOperator op, object compareValue)
        {
            ComparisionOperator = op;
            CompareValue = compareValue;
        }

        public FilterCondition(UltraGridColumn column, FilterComparisionOperator op, object compareValue) : this(op, compareValue)
        {
            Column = column;
        }

        public UltraGridColumn Column { get; internal set; }
        public FilterComparisionOperator ComparisionOperator { get; set; }
        public object CompareValue { get; set; }

        // Whether the row's cell in the filter's column meets this condition.
        public bool MeetsCriteria(UltraGridRow row)
        {
            UltraGridCell cell = row.Cells[Column];
            object value = cell.Value;
            string text = cell.Text ?? "";
            string operand = CompareValue == null || CompareValue is DBNull ? "" : CompareValue.ToString();
            switch (ComparisionOperator)
            {
                // This stub treats Match and DoesNotMatch the same as Like, as wildcard patterns,
                // where * and % match any run and ? matches one character. In Infragistics, these
                // operators match the text against a regular expression.
                case FilterComparisionOperator.Like:
                case FilterComparisionOperator.Match:
                    return Like(text, operand);
                case FilterComparisionOperator.NotLike:
                case FilterComparisionOperator.DoesNotMatch:
                    return !Like(text, operand);
                case FilterComparisionOperator.StartsWith:
                    return text.StartsWith(operand, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.DoesNotStartWith:
                    return !text.StartsWith(operand, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.EndsWith:
                    return text.EndsWith(operand, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.DoesNotEndWith:
                    return !text.EndsWith(operand, StringComparison.CurrentCultureIgnoreCase);
                case FilterComparisionOperator.Contains:
                    return text.IndexOf(operand, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterComparisionOperator.DoesNotContain:
                    return text.IndexOf(operand, StringComparison.CurrentCultureIgnoreCase) < 0;
            }
            int compare;
            if (Column.RowFilterComparer != null) compare = Column.RowFilterComparer.Compare(value is DBNull ? null : value, CompareValue);
            else if (ComparisionOperator == FilterComparisionOperator.Equals || ComparisionOperator == FilterComparisionOperator.NotEquals) compare = IsEqual(value, text, operand) ? 0 : 1;
            else compare = ValueComparer.Compare(value, CompareValue is string ? ConvertOperandFor(value, operand) : CompareValue);
            switch (ComparisionOperator)
            {
                case FilterComparisionOperator.Equals: return compare == 0;
                case FilterComparisionOperator.NotEquals: return compare != 0;
                case FilterComparisionOperator.LessThan: return compare < 0;
                case FilterComparisionOperator.LessThanOrEqualTo: return compare <= 0;
                case FilterComparisionOperator.GreaterThan: return compare > 0;
                case FilterComparisionOperator.GreaterThanOrEqualTo: return compare >= 0;
            }
            return true;
        }

        private bool IsEqual(object value, string text, string operand)
        {
            if (CompareValue == null || CompareValue is DBNull) return value == null || value is DBNull;
            if (Equals(value, CompareValue)) return true;
            if (!(CompareValue is string)) return ValueComparer.Compare(value, CompareValue) == 0;
            return string.Equals(text, operand, StringComparison.CurrentCultureIgnoreCase)
                || (value != null && string.Equals(value.ToString(), operand, StringComparison.CurrentCultureIgnoreCase))
                || Equals(ConvertOperandFor(value, operand), value);
        }

        private static object ConvertOperandFor(object value, string operand)
        {
            if (value == null || value is DBNull || value is string) return operand;
            try
            {
                return Convert.ChangeType(operand, value.GetType(), CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return operand;
            }
        }

        private static bool Like(string text, string pattern)
        {
            string regex = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".").Replace("%", ".*") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(text, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }

    public class FilterConditionsCollection : IEnumerable<FilterCondition>
    {
        private readonly ColumnFilter filter;
        private readonly List<FilterCondition> conditions = new List<FilterCondition>();

        internal FilterConditionsCollection(ColumnFilter filter) { this.filter = filter; }

        public int Count { get { return conditions.Count; } }
        public FilterCondition this[int index] { get { return conditions[index]; } }

        public FilterCondition Add(FilterComparisionOperator op, object compareValue)
        {
            return Add(new FilterCondition(op, compareValue));
        }

        public FilterCondition Add(FilterCondition condition)
        {
            condition.Column = filter.Column;
            conditions.Add(condition);
            filter.Changed();
            return condition;
        }

        public void Remove(FilterCondition condition)
        {
            conditions.Remove(condition);
            filter.Changed();
        }

        public void Clear()
        {
            conditions.Clear();
            filter.Changed();
        }

        public IEnumerator<FilterCondition> GetEnumerator() { return conditions.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return conditions.GetEnumerator(); }
    }

    public class ColumnFilter
    {
        private readonly FilterConditionsCollection conditions;

        internal ColumnFilter(UltraGridColumn column)
        {
            Column = column;
            conditions = new FilterConditionsCollection(this);
        }

        public UltraGridColumn Column { get; private set; }
        public FilterConditionsCollection FilterConditions { get { return conditions; } }
        public FilterLogicalOperator LogicalOperator { get; set; }

        public void ClearFilterConditions() { conditions.Clear(); }

        internal bool Matches(UltraGridRow row)
        {
            if (conditions.Count == 0) return true;
            foreach (FilterCondition condition in conditions)
            {
                bool met = condition.MeetsCriteria(row);
                if (LogicalOperator == FilterLogicalOperator.Or && met) return true;
                if (LogicalOperator == FilterLogicalOperator.And && !met) return false;
            }
            return LogicalOperator == FilterLogicalOperator.And;
        }

        internal void Changed() { Column.Changed(false); }
    }

    // One filter per column of the band; a row is filtered out when any column's filter rejects it.
    public class ColumnFiltersCollection : IEnumerable<ColumnFilter>
    {
        private readonly UltraGridBand band;
        private readonly Dictionary<UltraGridColumn, ColumnFilter> filters = new Dictionary<UltraGridColumn, ColumnFilter>();

        internal ColumnFiltersCollection(UltraGridBand band) { this.band = band; }

        public int Count { get { return band.Columns.Count; } }
        public ColumnFilter this[string key] { get { return this[band.Columns[key]]; } }
        public ColumnFilter this[int index] { get { return this[band.Columns[index]]; } }

        public ColumnFilter this[UltraGridColumn column]
        {
            get
            {
                ColumnFilter filter;
                if (!filters.TryGetValue(column, out filter))
                {
                    filter = new ColumnFilter(column);
                    filters[column] = filter;
                }
                return filter;
            }
        }

        public int IndexOf(string key) { return band.Columns.IndexOf(key); }

        public void ClearAllFilters()
        {
            foreach (ColumnFilter filter in filters.Values) filter.FilterConditions.Clear();
        }

        public IEnumerator<ColumnFilter> GetEnumerator()
        {
            foreach (UltraGridColumn column in band.Columns) yield return this[column];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal bool HasFilters
        {
            get
            {
                foreach (ColumnFilter filter in filters.Values)
                {
                    if (filter.FilterConditions.Count > 0) return true;
                }
                return false;
            }
        }

        internal bool Matches(UltraGridRow row)
        {
            foreach (KeyValuePair<UltraGridColumn, ColumnFilter> pair in filters)
            {
                if (pair.Key.Band == band && !pair.Value.Matches(row)) return false;
            }
            return true;
        }
    }

    public abstract class GridItemBase
    {
        public abstract UltraGridBand Band { get; }
    }

    public class UltraGridCell : GridItemBase
    {
        private readonly UltraGridRow row;
        private readonly UltraGridColumn column;
        private object unboundValue;
        private Appearance appearance;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
        {
            this.row = row;
            this.column = column;
        }

        public UltraGridRow Row { get { return row; } }
        public UltraGridColumn Column { get { return column; } }
        public override UltraGridBand Band { get { return column.Band; } }
        public GridItemBase GridItemBase { get { return this; } }
        public Activation Activation { get; set; }
        public object Tag { get; set; }
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; } }
        internal bool HasAppearance { get { return appearance != null; } }

        public bool Selected
        {
            get { return row.Selected; }
            set { row.Selected = value; }
        }

        // Boolean columns edit through a check box, the others through text.
        public object EditorResolved
        {
            get
            {
                if (column.Style == ColumnStyle.CheckBox || column.DataType == typeof(bool)) return new CheckEditor();
                return new EditorWithText();
            }
        }

        public object Value
        {
            get
            {
                if (column.Property != null && row.ListObject != null) return ReadBound();
                return unboundValue;
            }
            set
            {
                if (column.Property != null && row.ListObject != null) WriteBound(value);
                else unboundValue = value;
                if (row.Grid != null) row.Grid.OnCellValueChanged(this);
            }
        }

        // The value as shown: the value list's text when the column has one, else the formatted value.
        public string Text
        {
            get
            {
                object value = Value;
                if (value == null || value is DBNull) return "";
                if (column.ValueList != null)
                {
                    string text = ValueListText(column.ValueList, value);
                    if (text != null) return text;
                }
                string format = column.Format as string;
                if (!string.IsNullOrEmpty(format) && value is IFormattable) return ((IFormattable)value).ToString(format, CultureInfo.CurrentCulture);
                return value.ToString();
            }
        }

        public void Activate()
        {
            if (row.Grid != null) row.Grid.ActiveCell = this;
        }

        /// <summary>
        /// The storeInUndo argument is ignored in this stub, which keeps no undo history. In
        /// Infragistics, passing true records the change so the user can undo it.
        /// </summary>
        public void SetValue(object value, bool storeInUndo) { Value = value; }

        /// <summary>
        /// Both scroll region arguments are ignored in this stub, which asks the grid for the
        /// cell's element directly. In Infragistics, the element is looked up within the given row
        /// and column scroll regions.
        /// </summary>
        public UIElement GetUIElement(object rowScrollRegion, object colScrollRegion)
        {
            return row.Grid == null ? null : row.Grid.GetCellElement(this);
        }

        public UIElement GetUIElement() { return GetUIElement(null, null); }

        public override string ToString() { return Text; }

        internal static string ValueListText(IValueList list, object value)
        {
            for (int i = 0; i < list.ItemCount; i++)
            {
                object item = list.GetValue(i);
                if (Equals(item, value) || (item != null && item.ToString() == value.ToString())) return list.GetText(i);
            }
            return null;
        }

        private object ReadBound()
        {
            DataRowView view = row.ListObject as DataRowView;
            if (view != null)
            {
                DataRow dataRow = view.Row;
                DataColumn dataColumn = dataRow.Table.Columns[column.Property.Name];
                if (dataColumn == null) return null;
                if (dataRow.RowState == DataRowState.Deleted) return dataRow[dataColumn, DataRowVersion.Original];
                if (dataRow.RowState == DataRowState.Detached && !dataRow.HasVersion(DataRowVersion.Proposed) && !dataRow.HasVersion(DataRowVersion.Default)) return null;
                return dataRow[dataColumn];
            }
            return column.Property.GetValue(row.ListObject);
        }

        private void WriteBound(object value)
        {
            DataRowView view = row.ListObject as DataRowView;
            if (view != null)
            {
                DataColumn dataColumn = view.Row.Table.Columns[column.Property.Name];
                view.Row[dataColumn] = value == null ? DBNull.Value : ChangeType(value, dataColumn.DataType);
                return;
            }
            column.Property.SetValue(row.ListObject, ChangeType(value, column.Property.PropertyType));
        }

        internal static object ChangeType(object value, Type type)
        {
            if (value == null || value is DBNull || type.IsInstanceOfType(value)) return value;
            if (value is string && ((string)value).Length == 0 && type != typeof(string)) return DBNull.Value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            TypeConverter converter = TypeDescriptor.GetConverter(target);
            if (value is string && converter.CanConvertFrom(typeof(string))) return converter.ConvertFromString(null, CultureInfo.CurrentCulture, (string)value);
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row) { this.row = row; }

        public int Count { get { return row.Band.Columns.Count; } }
        public UltraGridCell this[string key] { get { return this[row.Band.Columns[key]]; } }
        public UltraGridCell this[int index] { get { return this[row.Band.Columns[index]]; } }

        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!cells.TryGetValue(column, out cell))
                {
                    cell = new UltraGridCell(row, column);
                    cells[column] = cell;
                }
                return cell;
            }
        }

        public bool Exists(string key) { return row.Band.Columns.Exists(key); }
        public int IndexOf(string key) { return row.Band.Columns.IndexOf(key); }

        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            foreach (UltraGridColumn column in row.Band.Columns) yield return this[column];
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class UltraGridRow : ISelectableItem
    {
        private readonly CellsCollection cells;
        private Appearance appearance;
        private bool hidden;

        internal UltraGridRow(UltraGridBase grid, UltraGridBand band, object listObject, int listIndex)
        {
            Grid = grid;
            Band = band;
            ListObject = listObject;
            ListIndex = listIndex;
            cells = new CellsCollection(this);
        }

        internal UltraGridBase Grid { get; private set; }
        public UltraGridBand Band { get; private set; }
        public object ListObject { get; private set; }
        public int ListIndex { get; internal set; }
        public CellsCollection Cells { get { return cells; } }
        public object Tag { get; set; }
        public Appearance Appearance { get { return appearance ?? (appearance = new Appearance()); } set { appearance = value; } }
        internal bool HasAppearance { get { return appearance != null; } }
        public int Index { get { return Grid == null ? -1 : Grid.Rows.IndexOf(this); } }

        public bool Hidden
        {
            get { return hidden; }
            set
            {
                hidden = value;
                if (Grid != null) Grid.OnLayoutChanged(false);
            }
        }

        public bool IsFilteredOut { get { return !Band.ColumnFilters.Matches(this); } }

        public bool Selected
        {
            get { return Grid != null && Grid.Selected.Rows.Contains(this); }
            set
            {
                if (Grid == null) return;
                if (value) Grid.Selected.Rows.Add(this);
                else Grid.Selected.Rows.Remove(this);
            }
        }

        public bool Activated
        {
            get { return Grid != null && Grid.ActiveRow == this; }
            set
            {
                if (Grid == null) return;
                if (value) Grid.ActiveRow = this;
                else if (Grid.ActiveRow == this) Grid.ActiveRow = null;
            }
        }

        public bool Activate()
        {
            if (Grid == null) return false;
            Grid.ActiveRow = this;
            return Grid.ActiveRow == this;
        }

        public object GetCellValue(UltraGridColumn column) { return cells[column].Value; }

        // The next, previous, first or last row of the grid's rows, in display order.
        public UltraGridRow GetSibling(SiblingRow sibling)
        {
            if (Grid == null) return null;
            RowsCollection rows = Grid.Rows;
            int i = rows.IndexOf(this);
            switch (sibling)
            {
                case SiblingRow.First: return rows.Count > 0 ? rows[0] : null;
                case SiblingRow.Last: return rows.Count > 0 ? rows[rows.Count - 1] : null;
                case SiblingRow.Next: return i >= 0 && i + 1 < rows.Count ? rows[i + 1] : null;
                case SiblingRow.Previous: return i > 0 ? rows[i - 1] : null;
            }
            return null;
        }

        public bool Delete() { return Delete(true); }

        public bool Delete(bool displayPrompt)
        {
            return Grid != null && Grid.DeleteRows(new[] { this }, displayPrompt);
        }

        // Commits a pending edit of the bound row.
        public bool Update()
        {
            // This stub only calls EndEdit when the list object is an IEditableObject, and it
            // always returns true. In Infragistics, Update commits the row through the grid's data
            // binding and returns false when the update fails or is cancelled.
            IEditableObject editable = ListObject as IEditableObject;
            if (editable != null) editable.EndEdit();
            return true;
        }

        /// <summary>
        /// This method has an empty body in this stub, so the row height never changes. In
        /// Infragistics, PerformAutoSize resizes the row to fit its contents.
        /// </summary>
        public void PerformAutoSize() { }

        public void Refresh()
        {
            if (Grid != null) Grid.OnLayoutChanged(false);
        }
    }

    // The rows of a grid in display order (sorted), filtered-out rows included.
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGridBase grid;

        internal RowsCollection(UltraGridBase grid) { this.grid = grid; }

        private List<UltraGridRow> Items { get { return grid.OrderedRows; } }

        public int Count { get { return Items.Count; } }
        public UltraGridRow this[int index] { get { return Items[index]; } }
        public UltraGridBand Band { get { return grid.DisplayLayout.Bands[0]; } }
        public ColumnFiltersCollection ColumnFilters { get { return Band.ColumnFilters; } }

        public int FilteredInRowCount { get { return GetFilteredInNonGroupByRows().Length; } }

        public UltraGridRow[] GetFilteredInNonGroupByRows()
        {
            return Items.FindAll(r => !r.IsFilteredOut).ToArray();
        }

        public UltraGridRow GetRowWithListIndex(int listIndex)
        {
            return Items.Find(r => r.ListIndex == listIndex);
        }

        public int IndexOf(UltraGridRow row) { return Items.IndexOf(row); }
        public bool Contains(UltraGridRow row) { return Items.Contains(row); }

        public IEnumerator<UltraGridRow> GetEnumerator() { return new List<UltraGridRow>(Items).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> rows = new List<UltraGridRow>();
        private readonly UltraGridBase grid;

        public SelectedRowsCollection() { }
        internal SelectedRowsCollection(UltraGridBase grid) { this.grid = grid; }

        public int Count { get { return rows.Count; } }
        public UltraGridRow this[int index] { get { return rows[index]; } }
        public bool Contains(UltraGridRow row) { return rows.Contains(row); }
        public int IndexOf(UltraGridRow row) { return rows.IndexOf(row); }

        public void Add(UltraGridRow row)
        {
            if (rows.Contains(row)) return;
            rows.Add(row);
            Changed();
        }

        public void AddRange(UltraGridRow[] newRows)
        {
            foreach (UltraGridRow row in newRows)
            {
                if (!rows.Contains(row)) rows.Add(row);
            }
            Changed();
        }

        public void Remove(UltraGridRow row)
        {
            if (rows.Remove(row)) Changed();
        }

        public void Clear()
        {
            if (rows.Count == 0) return;
            rows.Clear();
            Changed();
        }

        public IEnumerator<UltraGridRow> GetEnumerator() { return new List<UltraGridRow>(rows).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal bool SetRange(List<UltraGridRow> newRows)
        {
            if (newRows.Count == rows.Count && newRows.TrueForAll(rows.Contains)) return false;
            rows.Clear();
            rows.AddRange(newRows);
            return true;
        }

        internal void Prune(Predicate<UltraGridRow> gone) { rows.RemoveAll(gone); }

        private void Changed()
        {
            if (grid != null) grid.OnSelectionChanged(true);
        }
    }

    public class Selected
    {
        private readonly SelectedRowsCollection rows;

        internal Selected(UltraGridBase grid) { rows = new SelectedRowsCollection(grid); }

        public SelectedRowsCollection Rows { get { return rows; } }
    }

    public class LayoutsCollection : IEnumerable<UltraGridLayout>
    {
        private readonly List<UltraGridLayout> layouts = new List<UltraGridLayout>();

        internal LayoutsCollection(UltraGridBase grid) { Grid = grid; }

        public UltraGridBase Grid { get; private set; }
        public int Count { get { return layouts.Count; } }
        public UltraGridLayout this[int index] { get { return layouts[index]; } }
        public UltraGridLayout this[string key] { get { return layouts.Find(l => string.Equals(l.Key, key, StringComparison.OrdinalIgnoreCase)); } }

        public UltraGridLayout Add(string key)
        {
            UltraGridLayout layout = new UltraGridLayout(null, key);
            layouts.Add(layout);
            return layout;
        }

        public bool Exists(string key) { return this[key] != null; }
        public void Remove(UltraGridLayout layout) { layouts.Remove(layout); }
        public void Remove(string key) { layouts.Remove(this[key]); }
        public void Clear() { layouts.Clear(); }
        public IEnumerator<UltraGridLayout> GetEnumerator() { return layouts.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return layouts.GetEnumerator(); }
    }

    public class GridEventManager
    {
        private readonly HashSet<GridEventIds> disabled = new HashSet<GridEventIds>();

        public void SetEnabled(GridEventIds id, bool enabled)
        {
            if (enabled) disabled.Remove(id);
            else disabled.Add(id);
        }

        public bool IsEnabled(GridEventIds id) { return !disabled.Contains(id); }
    }

    public class CheckedListSettings
    {
        public string CheckStateMember { get; set; }
    }

    public class RowScrollRegion { }
    public class ColScrollRegion { }

    public class CellUIElement : UIElement
    {
        public CellUIElement(Control control, Rectangle rect, UltraGridCell cell) : base(control, rect, cell, cell.Row, cell.Column, cell.Column.Header) { }
        /// <summary>
        /// This stub returns the whole Rect, with no border taken off. In Infragistics, this
        /// rectangle excludes the element's borders.
        /// </summary>
        public Rectangle RectInsideBorders { get { return Rect; } }
        public UltraGridCell Cell { get { return (UltraGridCell)GetContext(typeof(UltraGridCell)); } }
    }

    public class HeaderUIElement : UIElement
    {
        public HeaderUIElement(Control control, Rectangle rect, ColumnHeader header) : base(control, rect, header, header.Column) { }
    }

    public class MergedCellUIElement : UIElement
    {
        public MergedCellUIElement(Control control, Rectangle rect, params object[] contexts) : base(control, rect, contexts) { }
    }

    public class FilterCellUIElement : UIElement
    {
        public FilterCellUIElement(Control control, Rectangle rect, params object[] contexts) : base(control, rect, contexts) { }
    }

    public class FilterDropDownButtonUIElement : UIElement
    {
        public FilterDropDownButtonUIElement(Control control, Rectangle rect, params object[] contexts) : base(control, rect, contexts) { }
    }

    public class FixedHeaderIndicatorUIElement : UIElement
    {
        public FixedHeaderIndicatorUIElement(Control control, Rectangle rect, params object[] contexts) : base(control, rect, contexts) { }
    }
}
