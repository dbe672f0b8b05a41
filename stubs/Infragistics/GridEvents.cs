// Stand-in for the Infragistics.Win.UltraWinGrid enums, event arguments and delegates.
using System;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AllowAddNew { Default, No, Yes, FixedAddRowOnTop, FixedAddRowOnBottom, TemplateOnTop, TemplateOnBottom }
    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AllowColSizing { Default, None, Free, Synchronized }
    public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
    public enum ChildRow { First, Last }
    public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
    public enum ColumnClipMode { Default, RepeatClippedColumns, ExcludeClippedColumns }
    public enum ColumnStyle { Default, Edit, EditButton, CheckBox, DropDown, DropDownList, DropDownValidate, Button, DropDownCalendar, Date, DateTime, Time, Integer, Double, Currency }
    public enum FilterComparisionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, NotLike, Match, DoesNotMatch, StartsWith, DoesNotStartWith, EndsWith, DoesNotEndWith, Contains, DoesNotContain, Custom }
    public enum FilterLogicalOperator { And, Or }
    public enum FixedRowSortOrder { Default, Sorted, FixOrder }
    public enum GridEventIds { AfterCellUpdate, ComboKeyDown, InitializeRow, AfterSelectChange, AfterRowActivate, CellChange, BeforePerformAction }
    public enum GroupByRowInitialExpansionState { Default, Expanded, Collapsed }
    public enum GroupBySummaryDisplayStyle { Default, Text, SummaryCells, SummaryCellsAlwaysBelowDescription }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum MergedCellContentArea { Default, VirtualRect, VisibleRect }
    public enum MergedCellEvaluationType { Default, MergeSameValue, MergeSameText }
    public enum MergedCellStyle { Default, Never, Always, OnlyWhenSorted }
    public enum PerformAutoSizeType { None, VisibleRows, AllRows }
    public enum PropertyCategories { All, Bands, ColumnFilters, Groups, SortedColumns, Summaries, ValueLists, AppearanceCollection }
    public enum RowSelectorHeaderStyle { Default, None, SeparateElement, ExtendFirstColumn, ColumnChooserButton }
    public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }
    public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
    public enum SelectType { Default, None, Single, Extended, ExtendedAutoDrag, SingleAutoDrag }
    public enum SiblingRow { First, Last, Next, Previous }
    public enum SortIndicator { None, Ascending, Descending, Disabled }
    public enum SummaryDisplayAreas { Default, None, Top, Bottom, InGroupByRows }
    public enum SupportDataErrorInfo { Default, None, RowsOnly, CellsOnly, RowsAndCells }
    public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell, Grid }
    public enum TipStyle { Default, Show, Hide }
    public enum UpdateMode { OnRowChangeOrLostFocus, OnCellChange, OnCellChangeOrLostFocus, OnRowChange, OnUpdate }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    public enum UltraGridAction
    {
        EnterEditMode, ExitEditMode, ToggleCheckbox, AboveCell, BelowCell, AboveRow, BelowRow, NextCell, PrevCell, NextCellByTab, PrevCellByTab,
        NextCellInBand, PrevCellInBand, NextRow, PrevRow, FirstRowInGrid, FirstRowInBand, FirstRowInGroup, FirstCellInBand, FirstCellInGroup
    }

    public class AfterColPosChangedEventArgs : EventArgs
    {
        public AfterColPosChangedEventArgs(ColumnHeader[] headers) { ColumnHeaders = headers; }
        public ColumnHeader[] ColumnHeaders { get; private set; }
    }

    public class BeforeColPosChangedEventArgs : CancelEventArgs
    {
        public BeforeColPosChangedEventArgs(ColumnHeader[] headers) { ColumnHeaders = headers; }
        public ColumnHeader[] ColumnHeaders { get; private set; }
    }

    public class AfterRowFilterChangedEventArgs : EventArgs
    {
        public AfterRowFilterChangedEventArgs(UltraGridColumn column, ColumnFilter filter) { Column = column; NewColumnFilter = filter; }
        public UltraGridColumn Column { get; private set; }
        public ColumnFilter NewColumnFilter { get; private set; }
    }

    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; private set; }
    }

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; private set; }
    }

    public class BeforeCustomRowFilterDialogEventArgs : CancelEventArgs
    {
        public BeforeCustomRowFilterDialogEventArgs(CustomRowFiltersDialog dialog, UltraGridColumn column) { CustomRowFiltersDialog = dialog; Column = column; }
        public CustomRowFiltersDialog CustomRowFiltersDialog { get; private set; }
        public UltraGridColumn Column { get; private set; }
    }

    public class BeforeRowFilterDropDownEventArgs : CancelEventArgs
    {
        public BeforeRowFilterDropDownEventArgs(UltraGridColumn column, ValueList valueList) { Column = column; ValueList = valueList; }
        public UltraGridColumn Column { get; private set; }
        public ValueList ValueList { get; private set; }
    }

    public class BeforeRowInsertEventArgs : CancelEventArgs
    {
        public BeforeRowInsertEventArgs(UltraGridBand band) { Band = band; }
        public UltraGridBand Band { get; private set; }
    }

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool displayPromptMsg) { Rows = rows; DisplayPromptMsg = displayPromptMsg; }
        public UltraGridRow[] Rows { get; private set; }
        public bool DisplayPromptMsg { get; set; }
    }

    public class BeforeUltraGridPerformActionEventArgs : CancelEventArgs
    {
        public BeforeUltraGridPerformActionEventArgs(UltraGridAction action) { UltraGridAction = action; }
        public UltraGridAction UltraGridAction { get; private set; }
    }

    public class CancelableCellEventArgs : CancelEventArgs
    {
        public CancelableCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }

    public class CancelablePrintEventArgs : CancelEventArgs
    {
        public CancelablePrintEventArgs(UltraGridLayout printLayout, UltraGridPrintDocument document) { PrintLayout = printLayout; PrintDocument = document; }
        public UltraGridLayout PrintLayout { get; private set; }
        public UltraGridPrintDocument PrintDocument { get; private set; }
    }

    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public class InitializeLayoutEventArgs : EventArgs
    {
        public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; private set; }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
        public UltraGridRow Row { get; private set; }
        public bool ReInitialize { get; private set; }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs() { }
        public RowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public class RowSelectedEventArgs : EventArgs
    {
        public RowSelectedEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }

    public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);
    public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void BandEventHandler(object sender, BandEventArgs e);
    public delegate void BeforeColPosChangedEventHandler(object sender, BeforeColPosChangedEventArgs e);
    public delegate void BeforeCustomRowFilterDialogEventHandler(object sender, BeforeCustomRowFilterDialogEventArgs e);
    public delegate void BeforeRowFilterDropDownEventHandler(object sender, BeforeRowFilterDropDownEventArgs e);
    public delegate void BeforeRowInsertEventHandler(object sender, BeforeRowInsertEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
    public delegate void BeforeUltraGridPerformActionEventHandler(object sender, BeforeUltraGridPerformActionEventArgs e);
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void DoubleClickRowEventHandler(object sender, DoubleClickRowEventArgs e);
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void InitializePrintEventHandler(object sender, CancelablePrintEventArgs e);
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void RowSelectedEventHandler(object sender, RowSelectedEventArgs e);
}
