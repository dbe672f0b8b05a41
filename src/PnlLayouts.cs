using System;
using System.Collections;
using System.Data;

namespace GalvoZa.iCare
{
    /// <summary>
    /// A column layout: the GS-separated column order, sort columns and sort directions (A/D)
    /// of one view. A panel layout belongs to a PnlDocument; a user template layout carries the
    /// user's DUZ and the template IEN and saves itself with Save().
    /// </summary>
    public class PnlLayout
    {
        private string m_strDUZ = string.Empty;
        private string m_strTemplateIEN = string.Empty;
        private string m_strTemplateName = string.Empty;
        private ViewLayoutType m_LayoutType = ViewLayoutType.Unknown;
        private string m_strColumnOrder = string.Empty;
        private string m_strSortOrder = string.Empty;
        private string m_strSortDir = string.Empty;
        private bool m_bIsDefault;
        private bool m_bIsLayoutDirty;
        private bool m_bLoaded;

        public PnlLayout(ViewLayoutType layoutType)
        {
            m_LayoutType = layoutType;
        }

        public PnlLayout(string strDUZ, string strTemplateIEN, string strTemplateName, ViewLayoutType layoutType,
            string strColumnOrder, string strSortOrder, string strSortDir, bool bIsDefault)
        {
            m_strDUZ = strDUZ ?? string.Empty;
            m_strTemplateIEN = strTemplateIEN ?? string.Empty;
            TemplateName = strTemplateName;
            m_LayoutType = layoutType;
            ColumnOrder = strColumnOrder;
            SortOrder = strSortOrder;
            SortDir = strSortDir;
            m_bIsDefault = bIsDefault;
        }

        public ViewLayoutType LayoutType
        {
            get { return m_LayoutType; }
        }

        public string TemplateName
        {
            get { return m_strTemplateName; }
            set { m_strTemplateName = value ?? string.Empty; }
        }

        public string ColumnOrder
        {
            get { return m_strColumnOrder; }
            set { m_strColumnOrder = value ?? string.Empty; }
        }

        public string SortOrder
        {
            get { return m_strSortOrder; }
            set { m_strSortOrder = value ?? string.Empty; }
        }

        public string SortDir
        {
            get { return m_strSortDir; }
            set { m_strSortDir = value ?? string.Empty; }
        }

        public bool IsLayoutDirty
        {
            get { return m_bIsLayoutDirty; }
            set { m_bIsLayoutDirty = value; }
        }

        /// <summary>
        /// Saves a user template: BQI SET LAYOUTS^DUZ^templateIEN^TYPE^columns^sort^directions^Y|N.
        /// True when the server answers RESULT 1.
        /// </summary>
        public bool Save()
        {
            string strRPC = "BQI SET LAYOUTS^" + m_strDUZ + "^" + m_strTemplateIEN + "^" + TypeCode(m_LayoutType)
                + "^" + ColumnOrder + "^" + SortOrder + "^" + SortDir + "^" + (m_bIsDefault ? "Y" : "N");
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC, "tmp_UserLayouts");
            bool bSaved = dt.Rows.Count > 0 && iCareUtilities.RowToValInt(dt.Rows[0], "RESULT") == 1;
            if (bSaved) IsLayoutDirty = false;
            return bSaved;
        }

        /// <summary>
        /// The TYPE code of BQI GET LAYOUTS for a panel view or a template kind.
        /// </summary>
        internal static string TypeCode(ViewLayoutType layoutType)
        {
            switch (layoutType)
            {
                case ViewLayoutType.PatientList:
                case ViewLayoutType.DataView:
                    return "D";
                case ViewLayoutType.Reminders:
                case ViewLayoutType.RemindersView:
                    return "R";
                case ViewLayoutType.GPRA:
                case ViewLayoutType.GPRAData:
                    return "G";
                case ViewLayoutType.Asthma:
                case ViewLayoutType.PatientData:
                    return "A";
                case ViewLayoutType.HMSRegister:
                case ViewLayoutType.HealthSummary:
                    return "H";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The GET/SET view RPC names of a panel layout type and the register piece the care
        /// management views add; null for a type a panel does not keep.
        /// </summary>
        private static string[] PanelViewRPCs(ViewLayoutType layoutType)
        {
            switch (layoutType)
            {
                case ViewLayoutType.PatientList:
                    return new string[] { "BQI GET PANEL PREFS", "BQI SET PANEL PREFS", null };
                case ViewLayoutType.Reminders:
                    return new string[] { "BQI GET REMINDERS VIEW", "BQI SET REMINDERS VIEW", null };
                case ViewLayoutType.GPRA:
                    return new string[] { "BQI GET GPRA VIEW", "BQI SET GPRA VIEW", null };
                case ViewLayoutType.HMSRegister:
                    return new string[] { "BQI GET CARE MGMT VIEW", "BQI SET CARE MGMT VIEW", "HIV Management System" };
                case ViewLayoutType.Asthma:
                    return new string[] { "BQI GET CARE MGMT VIEW", "BQI SET CARE MGMT VIEW", "Asthma" };
                default:
                    return null;
            }
        }

        internal void LoadFromPanel(PnlDocument panel)
        {
            string[] rpcs = PanelViewRPCs(m_LayoutType);
            if (rpcs == null) return;

            string strRPC = rpcs[0] + "^" + panel.Owner.ToString() + "^" + panel.PanelIEN.ToString();
            if (rpcs[2] != null) strRPC += "^" + rpcs[2];
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC, "PanelPref");
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                ColumnOrder = iCareUtilities.RowToValStr(dr, "DISPLAY_ORDER");
                SortOrder = iCareUtilities.RowToValStr(dr, "SORT_ORDER");
                SortDir = iCareUtilities.RowToValStr(dr, "SORT_DIRECTION");
                TemplateName = dt.Columns.Contains("TEMPLATE_NAME") ? iCareUtilities.RowToValStr(dr, "TEMPLATE_NAME") : string.Empty;
            }
            IsLayoutDirty = false;
            m_bLoaded = true;
        }

        /// <summary>
        /// Sends the layout to the panel (owner^panelIEN^register^sort^directions^columns, as
        /// PnlDocument's view calls do) when it was edited, or when it was never loaded from the
        /// server and has columns (a new panel).
        /// </summary>
        internal void SaveToPanel(PnlDocument panel)
        {
            string[] rpcs = PanelViewRPCs(m_LayoutType);
            if (rpcs == null || panel.PanelIEN == 0) return;
            if (!IsLayoutDirty && (m_bLoaded || ColumnOrder.Length == 0)) return;

            string strRPC = rpcs[1] + "^" + panel.Owner.ToString() + "^" + panel.PanelIEN.ToString()
                + "^" + (rpcs[2] ?? string.Empty) + "^" + SortOrder + "^" + SortDir + "^" + ColumnOrder;
            DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC, "PanelDef");
            if (dt.Rows.Count > 0 && iCareUtilities.RowToValInt(dt.Rows[0], "RESULT") != 1)
            {
                throw new Exception("The " + m_LayoutType.ToString() + " layout was not saved.");
            }
            IsLayoutDirty = false;
            m_bLoaded = true;
        }
    }

    /// <summary>
    /// The layouts of a panel, one per panel view (patient list, reminders, national measures,
    /// HIV/AIDS and asthma registers). All five exist from the start, so a view always finds
    /// its layout; Load fills them from the server and Save writes the edited ones back.
    /// </summary>
    public class PnlLayouts : IEnumerable
    {
        private static readonly ViewLayoutType[] PanelLayoutTypes = new ViewLayoutType[]
        {
            ViewLayoutType.PatientList, ViewLayoutType.Reminders, ViewLayoutType.GPRA,
            ViewLayoutType.HMSRegister, ViewLayoutType.Asthma
        };

        private PnlDocument m_ParentPanel;
        private ArrayList m_Layouts = new ArrayList();

        public PnlLayouts(PnlDocument parentPanel)
        {
            m_ParentPanel = parentPanel;
            foreach (ViewLayoutType vlt in PanelLayoutTypes)
            {
                m_Layouts.Add(new PnlLayout(vlt));
            }
        }

        public PnlDocument ParentPanel
        {
            get { return m_ParentPanel; }
            set { m_ParentPanel = value; }
        }

        public void Load()
        {
            if (ParentPanel.PanelIEN == 0) return;
            foreach (PnlLayout layout in m_Layouts)
            {
                layout.LoadFromPanel(ParentPanel);
            }
        }

        public void Save()
        {
            foreach (PnlLayout layout in m_Layouts)
            {
                layout.SaveToPanel(ParentPanel);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_Layouts.GetEnumerator();
        }
    }
}
