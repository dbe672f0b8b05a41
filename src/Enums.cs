namespace GalvoZa.iCare
{
    /// <summary>
    /// The view a column layout belongs to. The first five are the panel view's grids; the
    /// others are the user template kinds (TYPE D, R, G, A, H) of DUserAppPrefs.
    /// </summary>
    public enum ViewLayoutType
    {
        Unknown,
        PatientList,
        Reminders,
        GPRA,
        HMSRegister,
        Asthma,
        DataView,
        RemindersView,
        GPRAData,
        PatientData,
        HealthSummary,
        PatientListMenu
    }

    /// <summary>
    /// DSearchText lists these in value order and preselects index 2 (DownThenUp).
    /// </summary>
    public enum SearchDirectionEnum
    {
        Down,
        Up,
        DownThenUp
    }

    public enum SearchContentEnum
    {
        WholeWord
    }

    /// <summary>
    /// DPanelSearch lists these in value order and preselects index 2 (All).
    /// </summary>
    public enum PanelSearchDirectionEnum
    {
        Down,
        Up,
        All
    }

    public enum PanelSearchContentEnum
    {
        AnyPartOfField,
        WholeField,
        StartOfField
    }
}
