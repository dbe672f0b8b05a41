// Stand-in helper: lets src/ write ColumnStyle.X for the grid's column style in files that also import System.Windows.Forms (which has its own ColumnStyle).
public static class ColumnStyle
{
    public const Infragistics.Win.UltraWinGrid.ColumnStyle Default = Infragistics.Win.UltraWinGrid.ColumnStyle.Default;
    public const Infragistics.Win.UltraWinGrid.ColumnStyle Edit = Infragistics.Win.UltraWinGrid.ColumnStyle.Edit;
    public const Infragistics.Win.UltraWinGrid.ColumnStyle CheckBox = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
    public const Infragistics.Win.UltraWinGrid.ColumnStyle DropDown = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
    public const Infragistics.Win.UltraWinGrid.ColumnStyle DropDownList = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
    public const Infragistics.Win.UltraWinGrid.ColumnStyle DropDownValidate = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
    public const Infragistics.Win.UltraWinGrid.ColumnStyle Date = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
    public const Infragistics.Win.UltraWinGrid.ColumnStyle DateTime = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
}
