/*
 * Sets up the panel view form and keeps its tabs in step with the panel's data. InitializeForm
 * runs the setup in a fixed order: it adjusts menus for share access and the panel's source type,
 * builds the Web Links menu from a server table, binds the patient list, and configures each grid
 * toolbar's print header, Excel title and buttons. It then calls RefreshView and clears the
 * panel's dirty flags. RefreshView reloads the Alerts tab when its grid has a data source, and
 * each other tab when its grid's Tag is set. ResetNonPatientListTabs empties those tables and
 * nulls the Tags so RefreshView skips those tabs afterwards. GetActiveugtb maps the active tab, or
 * Registers sub-tab, to its grid toolbar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Printing;

namespace GalvoZa.iCare
{
    public partial class DPanelView : Form
    {
        /// <summary>
        /// The order matters: the patient grid is bound before RefreshView reads its DataSource,
        /// and the dirty flags are cleared last so the panel starts with no pending changes,
        /// including any flags set by the steps above.
        /// </summary>
        public void InitializeForm()
        {
            strCurrentToolTipValue = String.Empty;
            UpdateTabRelatedMenuOptions(true, true, false, false, true, false, false, false, false, true, false, true, true);
            // Share access is looked up only when the panel's owner differs from the connected
            // user's DUZ; an owner keeps whatever ShareAccessLevel already holds.
            if (Panel.Owner.ToString() != iCareDocumentManager.Current.ConnectInfo.DUZ)
            {
                string strShareAccess = iCareUtilities.SharedAccess(Panel.Owner.ToString(), Panel.PanelIEN.ToString());
                ShareAccessLevel = strShareAccess;
            }
            string[] strToolList;
            // Panels with source type "M" have Repopulate both hidden and disabled, on the panel
            // view toolbar and on the patient list toolbar.
            if (Panel.SourceType == "M")
            {
                strToolList = new string[] { "Repopulate" };
                foreach (string strTool in strToolList)
                {
                    utbmPanelView.Tools[strTool].SharedProps.Visible = false;
                    utbmPanelView.Tools[strTool].SharedProps.Enabled = false;
                }
                strToolList = new string[] { "Repopulate" };
                foreach (string strTool in strToolList)
                {
                    utbmPatientList.Tools[strTool].SharedProps.Visible = false;
                    utbmPatientList.Tools[strTool].SharedProps.Enabled = false;
                }
            }

            string strRPC;
            DataTable dtVariable, dtVariableSorted;
            PopupMenuTool mnuWebLinks;
            string strCat;
            string strCategory = "";
            ButtonTool newLink;
            PopupMenuTool mnuCategory;
            PopupMenuTool mnuSubMenuRoot;

            strRPC = "BQI GET ICARE WEB LINKS";
            // Any table of this name still in m_dsPanelView is dropped before the fetch, so
            // running the setup again starts without it.
            if (m_dsPanelView.Tables.IndexOf("tmp_ClinicalLinks") != -1)
                m_dsPanelView.Tables.Remove("tmp_ClinicalLinks");

            dtVariable = DocManager.RPMSDataTable(strRPC, "tmp_ClinicalLinks");
            // Sorting by category, then topic, puts each category's rows next to each other. The
            // loop opens a new category submenu only when the category differs from the previous
            // row's, so unsorted rows A, B, A would add the CGA submenu to Web Links twice.
            dtVariable.DefaultView.Sort = "CATEGORY ASC, TOPIC ASC";
            dtVariableSorted = dtVariable.DefaultView.ToTable();
            mnuWebLinks = (PopupMenuTool)utbmPanelView.Tools["Web Links"];
            // Only the Web Links submenu's children are cleared; the tools stay registered in the
            // toolbar manager, which is why the Exists checks below reuse them instead of adding
            // duplicate keys.
            mnuWebLinks.Tools.Clear();
            strCategory = "";
            strCat = "";
            foreach (DataRow dr in dtVariableSorted.Rows)
            {
                strCategory = iCareUtilities.RowToValStr(dr, "CATEGORY");
                // Rows with an empty CATEGORY are skipped entirely, even if they carry a LINK.
                if (strCategory != "")
                {
                    if (strCat != strCategory)
                    {
                        strCat = strCategory;
                        mnuCategory = new PopupMenuTool("CG" + strCategory);
                        mnuCategory.SharedProps.Caption = strCategory;
                        // Tool keys must be unique in the manager, so on a rerun the newly built
                        // menu is discarded and the registered "CG" tool is used instead.
                        if (!utbmPanelView.Tools.Exists("CG" + strCategory))
                        {
                            utbmPanelView.Tools.Add(mnuCategory);
                        }
                        mnuWebLinks.Tools.AddTool("CG" + strCategory);
                    }
                    // The submenu is fetched from the manager rather than using mnuCategory, so
                    // links always go under the registered instance, including when that instance
                    // was created by an earlier run.
                    mnuSubMenuRoot = (PopupMenuTool)utbmPanelView.Tools["CG" + strCategory];
                    if (iCareUtilities.RowToValStr(dr, "LINK") != "")
                    {
                        // The key is built from the URL, so two rows with the same LINK share one
                        // registered button, which keeps the caption and Tag of the first of those
                        // rows.
                        newLink = new ButtonTool("WebLinks" + iCareUtilities.RowToValStr(dr, "LINK"));
                        newLink.SharedProps.Caption = iCareUtilities.RowToValStr(dr, "TOPIC");
                        // The whole DataRow is kept on the tool, so anything reading the tool
                        // later has CATEGORY, TOPIC and LINK without a lookup.
                        newLink.SharedProps.Tag = dr;
                        // The menu description is an HTML anchor whose href and visible text are
                        // both the link.
                        newLink.SharedProps.DescriptionOnMenu = "<a href='" + iCareUtilities.RowToValStr(dr, "LINK") + "'>" + iCareUtilities.RowToValStr(dr, "LINK") + "</a>";
                        if (!utbmPanelView.Tools.Exists("WebLinks" + iCareUtilities.RowToValStr(dr, "LINK")))
                        {
                            utbmPanelView.Tools.Add(newLink);
                        }
                        mnuSubMenuRoot.Tools.AddTool(newLink.Key.ToString());
                    }
                }
            }

            // The tab control is sized from the form's height; a 700-pixel form gives a 570-pixel
            // tab control.
            utcPanelView.Height = this.Height - 130;
            BindPatientList();

            // The user name must contain a comma with a non-empty part on each side; without a
            // comma, strArrays[1] throws, and an empty part makes Substring throw.
            string strUserName = iCareDocumentManager.Current.ConnectInfo.UserName;
            string[] strArrays = strUserName.Split(',');
            string strFirstInitial = strArrays[0].Substring(0, 1);
            string strLastInitial = strArrays[1].Substring(0, 1);

            // Initials are the first letter after the comma followed by the first letter before
            // it. "DOE,JANE" gives "JD", so the label ends "- [JD]".
            string strLabel = "CONFIDENTIAL PATIENT INFORMATION - [" + iCareUtilities.GetServerDateTime().ToString(iCareUtilities.DateConfDispFormat()) + "] - [" + strLastInitial + strFirstInitial + "]";
            // Each print header is the confidentiality label, then a title line and a blank line;
            // the Excel title is the same text without the label. The four flags are mail merge,
            // reset, refresh and glossary. The aggregate grids get no mail merge, and the patient
            // and flag grids get no glossary.
            InitUltraGridToolbar(ugdtPatients, "" + strLabel + "\n" +
                       "Patient list for panel: " + Panel.PanelName + "\n\n",
                       "Patient list for panel: " + Panel.PanelName, true, true, true, false);
            InitUltraGridToolbar(ugdtAlerts, "" + strLabel + "\n" +
                       "Flag list for panel: " + Panel.PanelName + "\n\n",
                       "Flag list for panel: " + Panel.PanelName, true, true, true, false);
            InitUltraGridToolbar(ugdtGPRA, "" + strLabel + "\n" +
                       "National Performance Measures detail for panel: " + Panel.PanelName + "\n\n",
                       "National Performance Measures detail for panel: " + Panel.PanelName, true, true, true, true);
            InitUltraGridToolbar(ugdtGPRAAgg, "" + strLabel + "\n" +
                       "Aggregated National Performance Measures information for panel: " + Panel.PanelName + "\n\n",
                       "Aggregated National Performance Measures information for panel: " + Panel.PanelName, false, true, true, true);
            InitUltraGridToolbar(ugdtReminders, "" + strLabel + "\n" +
                       "Reminders detail for panel: " + Panel.PanelName + "\n\n",
                       "Reminders detail for panel: " + Panel.PanelName, true, true, true, true);
            InitUltraGridToolbar(ugdtRemindersAgg, "" + strLabel + "\n" +
                       "Aggregated Reminders information for panel: " + Panel.PanelName + "\n\n",
                       "Aggregated Reminders information for panel: " + Panel.PanelName, false, true, true, true);
            InitUltraGridToolbar(ugdtDiagnosticTags, "" + strLabel + "\n" +
                       "Diagnostic Tags detail for panel: " + Panel.PanelName + "\n\n",
                       "Diagnostic Tags detail for panel: " + Panel.PanelName, true, true, true, true);
            InitUltraGridToolbar(ugdtRegisterReminders, "" + strLabel + "\n" +
                       "Register Reminders detail for panel: " + Panel.PanelName + "\n\n",
                       "Register Reminders for panel: " + Panel.PanelName, true, true, true, true);
            InitUltraGridToolbar(ugdtRegisterMain, "" + strLabel + "\n" +
                       "Register detail for panel: " + Panel.PanelName + "\n\n",
                       "Register for panel: " + Panel.PanelName, true, true, true, true);
            ((PopupMenuTool)utbmPanelView.Tools["Patient"]).BeforeToolDropdown += new BeforeToolDropdownEventHandler(Patients_BeforeToolDropdown);
            ((PopupMenuTool)utbmAlerts.Tools["Flags"]).BeforeToolDropdown += new BeforeToolDropdownEventHandler(Flags_BeforeToolDropdown);
            // This runs after BindPatientList, so ugdPatients.DataSource is already set when
            // RefreshView decides whether to save the DesignTime layout.
            RefreshView();
            Panel.IsPatListDirty = false;
            Panel.IsLayoutDirty = false;
            Panel.IsGPRALayoutDirty = false;
            Panel.IsRemindersLayoutDirty = false;
            Panel.IsMeasuresLayoutDirty = false;
            Panel.IsRegisterMainLayoutDirty = false;

            // Activating, selecting and pivoting on row 0 leaves the first patient both current
            // and selected. The pivot makes a later shift-click select the range from row 0.
            ugdPatients.Selected.Rows.Clear();
            if (ugdPatients.Rows!=null && ugdPatients.Rows.Count > 0)
            {
                //Feature 79084 - Patient list: row 1 becomes de-selected after select/restore enrollment
                ugdPatients.Rows[0].Activate();
                ugdPatients.Rows[0].Selected = true;
                ISelectionManager oISM = ugdPatients;
                oISM.SetPivotItem(ugdPatients.Rows[0], false);
            } 
        }

        /// <summary>
        /// Binds the panel's patient list to the Patient List grid, removed patients filtered
        /// out, with the age comparers and display formats.
        /// </summary>
        private void BindPatientList()
        {
            // The filter keeps only rows whose HIDE_MANUAL is not 'R'; the grid binds to this
            // filtered DefaultView, not to the table.
            if (Panel.PatientList != null)
            {
                Panel.PatientList.DefaultView.RowFilter = "NOT (HIDE_MANUAL = 'R')";
            }

            // Binding time is measured and written to the debug log.
            DateTime dts = System.DateTime.Now;
            if (Panel.PatientList != null)
            {
                ugdPatients.DataSource = Panel.PatientList.DefaultView;
            }
            iCareUtilities.UpdateDebugLogText("Setting ugdPatients.DataSource duration was " + System.DateTime.Now.Subtract(dts));
            // Row counts in the status bar are updated right after binding, so they reflect the
            // filtered view.
            iCareUtilities.UpdateStatusBarRowCounts(ugdPatients, ustsPanelView);
            // AGE gets custom comparers for sorting and filtering, replacing the grid's default
            // comparison for that column; this is skipped when the bound data has no AGE column.
            if (ugdPatients.DisplayLayout.Bands[0].Columns.Exists("AGE"))
            {
                ugdPatients.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
                ugdPatients.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
            }
            iCareUtilities.SetUGDisplayFormats(ugdPatients);
            if (ugdPatients.Rows.Band.Columns.Exists("PADD"))
            {
                ugdPatients.Rows.Band.Columns["PADD"].Format = iCareUtilities.DateTimeDispFormat();
            }
        }

        /// <summary>
        /// Configures one grid toolbar's printing, export title, user initials and optional
        /// buttons. Each shown button widens the toolbar by 23 pixels, so all four add 92. The
        /// width is added to the current one, so calling this again on the same toolbar widens it
        /// further.
        /// </summary>
        private void InitUltraGridToolbar(ultraGridToolbar ugdt, string strHeaderText, string strExcelHeader, bool bShowMailMerge, bool bShowReset, bool bShowRefresh, bool bShowGlossary)
        {
            // Initials are derived the same way as in InitializeForm and have the same comma
            // requirement.
            string strUserName = iCareDocumentManager.Current.ConnectInfo.UserName;
            string[] strArrays = strUserName.Split(',');
            string strFirstInitial = strArrays[0].Substring(0, 1);
            string strLastInitial = strArrays[1].Substring(0, 1);

            // The print header is bold, 14 point and centred, on landscape pages, and the preview
            // zooms to page width.
            ugdt.PrintDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            ugdt.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
            ugdt.PrintDocument.FitWidthToPages = 0;
            ugdt.PrintDocument.ColumnClipMode = ColumnClipMode.Default;
            ugdt.PrintDocument.Header.TextCenter = strHeaderText; 
            ugdt.PrintDocument.DefaultPageSettings.Landscape = true;

            ugdt.PrintPreview.PreviewSettings.ZoomMode = ZoomMode.PageWidth;

            // Stored with the last-name letter first, matching the label's order.
            ugdt.UserInitials = strLastInitial + strFirstInitial;
            ugdt.ExcelExportDocumentTitle = strExcelHeader;
            if (bShowMailMerge)
            {
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Mail Merge"]).SharedProps.Enabled = true;
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Mail Merge"]).SharedProps.Visible = true;
                ugdt.Width = ugdt.Width + 23;
            }
            if (bShowGlossary)
            {
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Glossary"]).SharedProps.Enabled = true;
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Glossary"]).SharedProps.Visible = true;
                ugdt.Width = ugdt.Width + 23;
            }
            if (bShowReset)
            {
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Reset View"]).SharedProps.Enabled = true;
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Reset View"]).SharedProps.Visible = true;
                ugdt.Width = ugdt.Width + 23;
            }
            if (bShowRefresh)
            {
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Refresh"]).SharedProps.Enabled = true;
                ((ButtonTool)ugdt.ultraToolbarManager.Tools["Refresh"]).SharedProps.Visible = true;
                ugdt.Width = ugdt.Width + 23;
            }
            // Called after the width changes so the toolbar is placed using its final width.
            ugdt.MoveToDefaultPos();
            // The ToolClick handler is removed before it is added, so running this twice for the
            // same toolbar still fires ugdt_ToolClick once per click.
            ugdt.ultraToolbarManager.ToolClick -= new ToolClickEventHandler(ugdt_ToolClick);
            ugdt.ultraToolbarManager.ToolClick += new ToolClickEventHandler(ugdt_ToolClick);
        }

        /// <summary>
        /// Keys other than those listed give null, and so does Registers when its sub-tab is
        /// neither Main nor Reminders. Callers must allow for a null result.
        /// </summary>
        private ultraGridToolbar GetActiveugtb()
        {
            // The check uses the active tab's Key, not its caption.
            string strTab = utcPanelView.ActiveTab.Key;
            switch (strTab)
            {
                case "Patient List":
                    return ugdtPatients;
                case "Alerts":
                    return ugdtAlerts;
                case "Reminders":
                    return ugdtReminders;
                case "GPRA":
                    return ugdtGPRA;
                case "GPRA Agg":
                    return ugdtGPRAAgg;
                case "Reminders Agg":
                    return ugdtRemindersAgg;
                case "My Measures":
                    return ugdtMyMeasures;
                case "Diagnostic Tags":
                    return ugdtDiagnosticTags;
                case "Registers":
                    strTab = utcRegister.ActiveTab.Key;
                    switch (strTab)
                    {
                        case "Main":
                            return ugdtRegisterMain;
                        case "Reminders":
                            return ugdtRegisterReminders;
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Refreshes the display and column layout first, then reloads each tab that has been
        /// loaded before.
        /// </summary>
        public void RefreshView()
        {
            RefreshViewDisplay();
            RefreshViewColLayout();
            if (ugdPatients.DataSource != null)
            {
                // A DesignTime snapshot of the patient grid layout is saved only once, the first
                // time the grid has a data source. Later calls leave it unchanged, so it keeps the
                // initial layout.
                if (ugdPatients.Layouts.Exists("DesignTime") == false)
                {
                    ugdPatients.Layouts.Add("DesignTime");
                    ugdPatients.Layouts["DesignTime"].Load(ugdPatients.DisplayLayout, PropertyCategories.All);
                }
            }
            // Alerts is checked by DataSource, while every other tab is checked by Tag. Because
            // ResetNonPatientListTabs leaves the Alerts data source set, RefreshFlags still runs
            // after a reset.
            if (ugdAlerts.DataSource != null)
            {
                RefreshFlags();
            }
            if (ugdGPRA.Tag != null)
            {
                RefreshGPRA();
            }
            if (ugdGPRAAgg.Tag != null)
            {
                RefreshGPRAAgg();
            }
            if (ugdReminders.Tag != null)
            {
                RefreshReminders();
            }
            if (ugdRemindersAgg.Tag != null)
            {
                RefreshRemindersAgg();
            }
            if (ugdMyMeasures.Tag != null)
            {
                RefreshMyMeasures();
            }
            if (ugdRegisterReminders.Tag != null)
            {
                RefreshRegisterReminders();
            }
            if (ugdRegisterMain.Tag != null)
            {
                RefreshRegisterMain();
            }
            if (ugdDiagnosticTags.Tag != null)
            {
                RefreshDiagnosticTags();
            }
        }

        /// <summary>
        /// Clears the data of all tabs except the patient list
        /// </summary>
        private void ResetNonPatientListTabs()
        {
            // Alerts, Reminders and Register Reminders are bound to DataViews and are cleared
            // through their tables; the other grids are cast straight to DataTable. A grid bound
            // to the other type makes its cast throw InvalidCastException. Clearing removes rows
            // but keeps columns and bindings.
            if (ugdAlerts.DataSource != null)
            {
                ((DataView)ugdAlerts.DataSource).Table.Clear();
            }
            // Nulling a Tag is what stops RefreshView from reloading that tab until the Tag is set
            // again.
            ugdAlerts.Tag = null;
            if (ugdGPRA.DataSource != null)
            {
                ((DataTable)ugdGPRA.DataSource).Clear();
            }
            ugdGPRA.Tag = null;
            if (ugdGPRAAgg.DataSource != null)
            {
                ((DataTable)ugdGPRAAgg.DataSource).Clear();
            }
            ugdGPRAAgg.Tag = null;
            if (ugdReminders.DataSource != null)
            {
                ((DataView)ugdReminders.DataSource).Table.Clear();
            }
            ugdReminders.Tag = null;
            if (ugdRemindersAgg.DataSource != null)
            {
                ((DataTable)ugdRemindersAgg.DataSource).Clear();
            }
            ugdRemindersAgg.Tag = null;
            if (ugdMyMeasures.DataSource != null)
            {
                ((DataTable)ugdMyMeasures.DataSource).Clear();
            }
            ugdMyMeasures.Tag = null;
            if (ugdRegisterMain.DataSource != null)
            {
                ((DataTable)ugdRegisterMain.DataSource).Clear();
            }
            ugdRegisterMain.Tag = null;
            if (ugdRegisterReminders.DataSource != null)
            {
                ((DataView)ugdRegisterReminders.DataSource).Table.Clear();
            }
            ugdRegisterReminders.Tag = null;
            if (ugdDiagnosticTags.DataSource != null)
            {
                ((DataTable)ugdDiagnosticTags.DataSource).Clear();
            }
            ugdDiagnosticTags.Tag = null;
        }
    }
}
