/*
 * Shows a DataTable in an UltraGrid window, with an embedded ultraGridToolbar (ugdtGeneric) that
 * prints, exports, searches and copies grid rows. The caller sets the properties first and then
 * calls InitializeForm, which runs RefreshView. RefreshView builds the print and export header,
 * shows the Glossary and Reset View tools, binds the data, sets column captions and saves a
 * "DesignTime" layout snapshot. Clicks from the form's two toolbar managers go to utbm_ToolClick,
 * and clicks from the embedded toolbar's own manager go to ugdt_ToolClick. Both handlers share
 * ResetView, which rebinds the data and reloads that snapshot, and OpenGlossary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using GalvoZa.iCare.Properties;

namespace GalvoZa.iCare
{
    public class DGridView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Column definition table, searched by its CODE column in SetColumnHeaders; its
        /// DISPLAY_COLUMN supplies captions. It is read only when RemoveUnderlines is false, and
        /// then it must be set and must contain a CODE column.
        /// </summary>
        private System.Data.DataTable m_dtFormDef;
        // Stores the datatable filled from the list manager call
        private System.Data.DataTable m_dtFormData;
        // Stores the print excel title
        private string m_strPrintExcelTitle;
        // If set to true, removes underlines
        private bool m_bRemoveUnderlines = false;
        // If set to true, prevents horizontal headers with patient name flag
        private bool m_bPreventHeader = false;

        // Determines if form should show glossary buttons
        private bool m_bHasGlossary = false;
        // Text to display for the glossary
        private string m_strGlossaryText;
        // The title for the glossary
        private string m_strGlossaryTitle;

        /// <summary>
        /// Menu bar manager docked on the form itself; its tools use images from imageGridView,
        /// looked up by key.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmTextViewMainMenu;
        private System.Windows.Forms.ImageList imageListTextView;
        private System.Windows.Forms.ContextMenuStrip cmnuRichTextBox;
        private PageSetupDialog psDialog1;

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTextView_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTextView_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTextView_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DTextView_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel1_Fill_Panel;
        private ImageList imageGridView;

        /// <summary>
        /// Toolbar manager docked inside panel1_Fill_Panel; its toolbar hosts ugdtGeneric through a
        /// control container tool 96 pixels wide.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utbmTextViewButtonMenu;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Fill_Panel_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Bound to ugdGeneric through ultraGridBinding in InitializeComponent, so its print,
        /// export, search and copy actions work on that grid.
        /// </summary>
        private GalvoZa.iCare.ultraGridToolbar ugdtGeneric;

        private IContainer components = null;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugdGeneric;

        #region Accessors and Mutators
        /// <summary>
        /// Sets the formdef table
        /// </summary>
        public System.Data.DataTable FormDefTable
        {
            get { return this.m_dtFormDef; }
            set { this.m_dtFormDef = value; }
        }

        /// <summary>
        /// Gets button toolbar manager
        /// </summary>
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolBarManager
        {
            get { return utbmTextViewButtonMenu; }
        }

        /// <summary>
        /// Gets main toolbar manager
        /// </summary>
        public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager MainMenuToolBarManager
        {
            get { return utbmTextViewMainMenu; }
        }

        /// <summary>
        /// Gets grid
        /// </summary>
        public Infragistics.Win.UltraWinGrid.UltraGrid GenericGrid
        {
            get { return ugdGeneric; }
        }

        /// <summary>
        /// Sets the datatable
        /// </summary>
        public System.Data.DataTable FormDataTable
        {
            // Read only when RefreshView or ResetView runs; assigning a new table later does not
            // rebind the grid until one of them runs.
            get { return this.m_dtFormData; }
            set { this.m_dtFormData = value; }
        }

        /// <summary>
        /// Gets and sets title to use on print
        /// </summary>
        public string PrintExcelTitle
        {
            get { return this.m_strPrintExcelTitle; }
            set { this.m_strPrintExcelTitle = value; }
        }

        /// <summary>
        /// Gets and sets flag to determine if underlines should be removed
        /// </summary>
        public bool RemoveUnderlines
        {
            get { return this.m_bRemoveUnderlines; }
            set { this.m_bRemoveUnderlines = value; }
        }

        /// <summary>
        /// Gets and sets flag to determine if the patient header should be removed
        /// </summary>
        public bool PreventHeader
        {
            // When true, RefreshView clears the print header text, the export title and the user
            // initials instead of building them from the user name.
            get { return this.m_bPreventHeader; }
            set { this.m_bPreventHeader = value; }
        }

        /// <summary>
        /// Gets and sets flag to determine if the form should show glossary buttons
        /// </summary>
        public bool HasGlossary
        {
            get { return this.m_bHasGlossary; }
            set { this.m_bHasGlossary = value; }
        }

        /// <summary>
        /// Gets and sets the glossary text
        /// </summary>
        public string GlossaryText
        {
            get { return this.m_strGlossaryText; }
            set { this.m_strGlossaryText = value; }
        }

        /// <summary>
        /// Gets and sets the glossary title
        /// </summary>
        public string GlossaryTitle
        {
            get { return this.m_strGlossaryTitle; }
            set { this.m_strGlossaryTitle = value; }
        }
        #endregion

        /// <summary>
        /// Only builds the controls; no data is bound and no header is built until InitializeForm
        /// is called.
        /// </summary>
        public DGridView()
        {
            InitializeComponent();
        }

        #region "Public Members"
        /// <summary>
        /// Initializes the form
        /// </summary>
        public void InitializeForm()
        {
            // Set FormDataTable, FormDefTable, PrintExcelTitle and the flag properties before
            // calling this, because RefreshView reads each of them once.
            RefreshView();
        }
        #endregion

        #region "Private Members"
        /// <summary>
        /// Refreshes the form's view
        /// </summary>
        private void RefreshView()
        {
            ugdtGeneric.MoveToDefaultPos();
            this.ugdtGeneric.PrintDocument.Header.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            this.ugdtGeneric.PrintDocument.Header.Appearance.FontData.SizeInPoints = 14;
            this.ugdtGeneric.PrintDocument.FitWidthToPages = 0;
            this.ugdtGeneric.PrintDocument.DefaultPageSettings.Landscape = true;

            // With the header prevented, the print header, the Excel title and the initials are
            // all emptied, and the preview zooms to the margins width.
            if (this.PreventHeader == true)
            {
                this.ugdtGeneric.PreventHeader = true;
                this.ugdtGeneric.PrintDocument.Header.TextCenter = "";
                this.ugdtGeneric.PrintPreview.PreviewSettings.ZoomMode = ZoomMode.MarginsWidth;
                this.ugdtGeneric.ExcelExportDocumentTitle = "";
                this.ugdtGeneric.UserInitials = "";
            }
            else
            {
                // Expects the user name as "LAST,FIRST". For "DOE,JANE", last_init is "D" and
                // first_init is "J", so the header shows "[JD]". A name without a comma, or with
                // an empty part on either side, throws here.
                string[] pt_name_space = iCareDocumentManager.Current.ConnectInfo.UserName.Split(',');
                string last_init = pt_name_space[0].Substring(0, 1);
                string first_init = pt_name_space[1].Substring(0, 1);

                // Header layout: a confidential line with the current time in DateConfDispFormat
                // and the initials, then the title on the next line, then two blank lines before
                // the grid.
                this.ugdtGeneric.PrintDocument.Header.TextCenter = "CONFIDENTIAL PATIENT INFORMATION - [" +
                System.DateTime.Now.ToString(iCareUtilities.DateConfDispFormat()) +
                "] - [" + first_init + last_init + "]\n" + PrintExcelTitle + "\n\n";

                this.ugdtGeneric.ExcelExportDocumentTitle = PrintExcelTitle;
                this.ugdtGeneric.UserInitials = first_init + last_init;
            }
            if (this.HasGlossary == true)
            {
                ((ButtonTool)this.ugdtGeneric.ultraToolbarManager.Tools["Glossary"]).SharedProps.Enabled = true;
                ((ButtonTool)this.ugdtGeneric.ultraToolbarManager.Tools["Glossary"]).SharedProps.Visible = true;
                ((PopupMenuTool)this.utbmTextViewMainMenu.Tools["Help"]).SharedProps.Enabled = true;
                ((PopupMenuTool)this.utbmTextViewMainMenu.Tools["Help"]).SharedProps.Visible = true;
                ((ButtonTool)this.utbmTextViewMainMenu.Tools["Glossary"]).SharedProps.Enabled = true;
                ((ButtonTool)this.utbmTextViewMainMenu.Tools["Glossary"]).SharedProps.Visible = true;
                // Widens the hosted toolbar control by 23 pixels for each extra button it shows.
                // From the designer width of 96, adding Reset View gives 119, and adding Glossary
                // as well gives 142.
                ugdtGeneric.Width += 23;
            }
            ((ButtonTool)this.ugdtGeneric.ultraToolbarManager.Tools["Reset View"]).SharedProps.Enabled = true;
            ((ButtonTool)this.ugdtGeneric.ultraToolbarManager.Tools["Reset View"]).SharedProps.Visible = true;
            ugdtGeneric.Width += 23;

            ((ButtonTool)this.utbmTextViewMainMenu.Tools["Reset View"]).SharedProps.Enabled = true;
            ((ButtonTool)this.utbmTextViewMainMenu.Tools["Reset View"]).SharedProps.Visible = true;
            // ugdt_ToolClick reacts to only two keys from the embedded toolbar, "Reset View" and
            // "Glossary".
            this.ugdtGeneric.ultraToolbarManager.ToolClick += new ToolClickEventHandler(ugdt_ToolClick);

            if (this.FormDataTable != null)
            {
                // Binds the DefaultView rather than the table itself. SetColumnHeaders must run
                // after this line, because it walks the columns the binding creates.
                this.ugdGeneric.DataSource = this.FormDataTable.DefaultView;
                SetColumnHeaders();
            }

            // Installs the AGE comparers for sorting and filtering that column; ResetView repeats
            // this step after rebinding.
            if (this.ugdGeneric.DisplayLayout.Bands[0].Columns.Exists("AGE") == true)
            {
                this.ugdGeneric.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
                this.ugdGeneric.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
            }

            iCareUtilities.SetUGDisplayFormats(ugdGeneric);

            // The snapshot is taken only once, after binding, captions and display formats are
            // applied, so ResetView always returns to this first state. A later call does not
            // overwrite it.
            if (ugdGeneric.Layouts.Exists("DesignTime") == false)
            {
                this.ugdGeneric.Layouts.Add("DesignTime");
                this.ugdGeneric.Layouts["DesignTime"].Load(this.ugdGeneric.DisplayLayout, PropertyCategories.All);
            }
        }

        /// <summary>
        /// Sets column headers
        /// </summary>
        private void SetColumnHeaders()
        {
            // In this mode every column stays visible and only underscores in captions are
            // replaced, for example "LAST_VISIT" becomes "LAST VISIT". FormDefTable is not
            // consulted.
            if (this.RemoveUnderlines == true)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in this.ugdGeneric.Rows.Band.Columns)
                {
                    col.Header.Caption = col.Header.Caption.Replace("_", " ");
                    col.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, true);
                }
            }
            else
            {
                System.Data.DataTable frmDefTbl = this.FormDefTable;

                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in this.ugdGeneric.Rows.Band.Columns)
                {
                    // Each column starts hidden and is shown only when a definition row matches
                    // its key and has a non-empty DISPLAY_COLUMN.
                    col.Hidden = true;
                    string strCol = col.Key.ToString();

                    // Rows.Find needs a primary key, so CODE is made the key; this is repeated on
                    // each pass. Setting it throws if CODE holds duplicate or null values.
                    System.Data.DataColumn[] keys = new System.Data.DataColumn[1];
                    keys[0] = frmDefTbl.Columns["CODE"];
                    frmDefTbl.PrimaryKey = keys;

                    // Find returns null when no CODE equals the column key, and that column then
                    // stays hidden.
                    DataRow row = frmDefTbl.Rows.Find(strCol);
                    if (row != null)
                    {
                        string strduh = row["DISPLAY_COLUMN"].ToString();
                        if (strduh.Length > 0)
                        {
                            col.Header.Caption = strduh;
                            col.Hidden = false;
                            col.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the view to its defaults
        /// </summary>
        private void ResetView()
        {
            // With no data table, only the comparers, formats and layout restore below are
            // applied.
            if (this.m_dtFormData != null)
            {
                // Clearing DataSource before assigning the same view again makes the grid rebind,
                // so SetColumnHeaders works on freshly built columns.
                this.ugdGeneric.DataSource = null;
                this.ugdGeneric.DataSource = this.m_dtFormData.DefaultView;
                SetColumnHeaders();
            }

            if (this.ugdGeneric.DisplayLayout.Bands[0].Columns.Exists("AGE") == true)
            {
                this.ugdGeneric.DisplayLayout.Bands[0].Columns["AGE"].SortComparer = new AgeSortComparer();
                this.ugdGeneric.DisplayLayout.Bands[0].Columns["AGE"].RowFilterComparer = new AgeFilterComparer();
            }

            iCareUtilities.SetUGDisplayFormats(ugdGeneric);

            // The snapshot exists only after RefreshView has run; without it the current layout is
            // kept.
            if (ugdGeneric.Layouts.Exists("DesignTime") == true)
            {
                this.ugdGeneric.DisplayLayout.Load(this.ugdGeneric.Layouts["DesignTime"], PropertyCategories.All);
            }
        }

        /// <summary>
        /// Opens the glossary text form
        /// </summary>
        public void OpenGlossary()
        {
            // Does nothing when HasGlossary is false. The Glossary menu tool is hidden by the
            // designer unless RefreshView shows it.
            if (HasGlossary == true)
            {
                DTextView gl = new DTextView("RPMS iCare - " + this.GlossaryTitle, this.GlossaryText, true);
                // Resets the cursor before the modal glossary window opens.
                Cursor.Current = Cursors.Default;
                gl.ShowDialog();
            }
        }

        #endregion

        #region "Ultra Toolbar Tool Click Event Handlers"
        /// <summary>
        /// Handles clicks from both form-level toolbar managers, wired in InitializeComponent. It
        /// is virtual so a derived form can override it, and it ignores keys that have no case
        /// here.
        /// </summary>
        public virtual void utbm_ToolClick(object sender,
            Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Close":
                    this.Close();
                    break;
                case "Print Preview":
                    // "Print Preview" and "GridPrint" both go through PrintUG on the embedded
                    // toolbar.
                    this.ugdtGeneric.PrintUG();
                    break;
                case "Page Setup":
                    {
                        // Margins are in hundredths of an inch, so 75 is 0.75 inch on each side.
                        // They are written to the document before the dialog opens and stay set
                        // even if the user cancels.
                        psDialog1.Document = this.ugdtGeneric.PrintDocument;
                        psDialog1.Document.DefaultPageSettings.Margins.Top = 75;
                        psDialog1.Document.DefaultPageSettings.Margins.Left = 75;
                        psDialog1.Document.DefaultPageSettings.Margins.Bottom = 75;
                        psDialog1.Document.DefaultPageSettings.Margins.Right = 75;
                        if (psDialog1.ShowDialog() != DialogResult.Cancel)
                        {
                            // On OK, the dialog's page settings replace the document's defaults,
                            // including the landscape setting made in RefreshView.
                            this.ugdtGeneric.PrintDocument.DefaultPageSettings = psDialog1.PageSettings;
                        }
                    }
                    break;
                case "GridSearch":
                    this.ugdtGeneric.FindInUG();
                    break;
                case "GridExcelExport":
                    this.ugdtGeneric.ExportUG();
                    break;
                case "GridPrint":
                    this.ugdtGeneric.PrintUG();
                    break;
                case "GridCopy":
                    ugdtGeneric.CopySelectedRows();
                    break;
                case "Glossary":
                    OpenGlossary();
                    break;
                case "Select All":
                    // Selects only rows that pass the current filters and are not group-by rows,
                    // so filtered-out rows stay unselected.
                    this.ugdGeneric.Selected.Rows.AddRange(ugdGeneric.Rows.GetFilteredInNonGroupByRows());
                    break;
                case "Reset View":
                    ResetView();
                    break;
            }
        }

        /// <summary>
        /// Handles clicks raised by the embedded toolbar's own manager, which RefreshView
        /// subscribes.
        /// </summary>
        private void ugdt_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Reset View":
                    ResetView();
                    break;
                case "Glossary":
                    OpenGlossary();
                    break;
            }
        }
        #endregion

        #region "Windows Generated Stuff"
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components created with the components container, such as the image lists and both
            // toolbar managers, are released here only on explicit disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support-do not modify
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalvoZa.iCare.DGridView));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar5 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utbPatientSummary");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool29 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugdb1");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool30 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Find");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Page Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Page Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Find");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool3 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("ugdb1");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar9 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool26 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool30 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool31 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool7 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridPrint");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool25 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Page Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print Preview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridPrint");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Page Setup");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Find");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool32 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset View");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExcelExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool92 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool93 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridSearch");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool94 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridExcelExport");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool95 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GridCopy");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool34 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool96 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Glossary");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool97 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Glossary");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool35 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool98 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool99 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select All");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool100 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset View");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            this.imageListTextView = new System.Windows.Forms.ImageList(this.components);
            this.cmnuRichTextBox = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.psDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1_Fill_Panel = new System.Windows.Forms.Panel();
            this.ugdtGeneric = new GalvoZa.iCare.ultraGridToolbar();
            this.ugdGeneric = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DTextView_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.imageGridView = new System.Windows.Forms.ImageList(this.components);
            this._DTextView_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DTextView_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._DTextView_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.utbmTextViewButtonMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.utbmTextViewMainMenu = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panel1.SuspendLayout();
            this.panel1_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugdGeneric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbmTextViewButtonMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbmTextViewMainMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListTextView
            // 
            this.imageListTextView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTextView.ImageStream")));
            this.imageListTextView.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListTextView.Images.SetKeyName(0, "");
            this.imageListTextView.Images.SetKeyName(1, "");
            this.imageListTextView.Images.SetKeyName(2, "");
            this.imageListTextView.Images.SetKeyName(3, "");
            this.imageListTextView.Images.SetKeyName(4, "Copy.bmp");
            this.imageListTextView.Images.SetKeyName(5, "NewDocument.bmp");
            this.imageListTextView.Images.SetKeyName(6, "HTMLPage.bmp");
            // 
            // cmnuRichTextBox
            // 
            this.cmnuRichTextBox.Name = "cmnuRichTextBox";
            this.cmnuRichTextBox.Size = new System.Drawing.Size(61, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel1_Fill_Panel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(732, 217);
            this.panel1.TabIndex = 6;
            // 
            // panel1_Fill_Panel
            // 
            this.panel1_Fill_Panel.Controls.Add(this.ugdtGeneric);
            this.panel1_Fill_Panel.Controls.Add(this.ugdGeneric);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Left);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Right);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Top);
            this.panel1_Fill_Panel.Controls.Add(this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom);
            this.panel1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.panel1_Fill_Panel.Name = "panel1_Fill_Panel";
            this.panel1_Fill_Panel.Size = new System.Drawing.Size(732, 217);
            this.panel1_Fill_Panel.TabIndex = 0;
            // 
            // ugdtGeneric
            // 
            this.ugdtGeneric.BackColor = System.Drawing.Color.Transparent;
            this.ugdtGeneric.ExcelExportConfHeader = "";
            this.ugdtGeneric.ExcelExportDocumentTitle = "";
            this.ugdtGeneric.IsAutoPositioning = false;
            this.ugdtGeneric.Location = new System.Drawing.Point(542, 6);
            this.ugdtGeneric.Name = "ugdtGeneric";
            this.ugdtGeneric.PreventHeader = false;
            this.ugdtGeneric.Size = new System.Drawing.Size(96, 22);
            this.ugdtGeneric.TabIndex = 11;
            this.ugdtGeneric.TabStop = false;
            this.ugdtGeneric.ultraGridBinding = ugdGeneric;
            this.ugdtGeneric.UserInitials = "";
            // 
            // ugdGeneric
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugdGeneric.DisplayLayout.Appearance = appearance1;
            this.ugdGeneric.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugdGeneric.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdGeneric.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdGeneric.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugdGeneric.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugdGeneric.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugdGeneric.DisplayLayout.MaxColScrollRegions = 1;
            this.ugdGeneric.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugdGeneric.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            this.ugdGeneric.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugdGeneric.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.ugdGeneric.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugdGeneric.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugdGeneric.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugdGeneric.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugdGeneric.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugdGeneric.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.ugdGeneric.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            appearance7.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.ugdGeneric.DisplayLayout.Override.CellAppearance = appearance7;
            this.ugdGeneric.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugdGeneric.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
            this.ugdGeneric.DisplayLayout.Override.CellPadding = 0;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.ugdGeneric.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.TextHAlignAsString = "Left";
            this.ugdGeneric.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.ugdGeneric.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugdGeneric.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this.ugdGeneric.DisplayLayout.Override.RowAppearance = appearance10;
            this.ugdGeneric.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.ugdGeneric.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugdGeneric.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.ugdGeneric.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugdGeneric.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugdGeneric.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
            this.ugdGeneric.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugdGeneric.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugdGeneric.DisplayLayout.UseFixedHeaders = true;
            this.ugdGeneric.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugdGeneric.Location = new System.Drawing.Point(0, 26);
            this.ugdGeneric.Name = "ugdGeneric";
            this.ugdGeneric.Size = new System.Drawing.Size(732, 191);
            this.ugdGeneric.TabIndex = 6;
            this.ugdGeneric.Text = "ultraGrid1";
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Left
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 26);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Left";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 191);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmTextViewButtonMenu;
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Right
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(732, 26);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Right";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 191);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmTextViewButtonMenu;
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Top
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Top";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(732, 26);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmTextViewButtonMenu;
            // 
            // _panel1_Fill_Panel_Toolbars_Dock_Area_Bottom
            // 
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 217);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.Name = "_panel1_Fill_Panel_Toolbars_Dock_Area_Bottom";
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(732, 0);
            this._panel1_Fill_Panel_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmTextViewButtonMenu;
            // 
            // _DTextView_Toolbars_Dock_Area_Left
            // 
            this._DTextView_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTextView_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DTextView_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._DTextView_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTextView_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 47);
            this._DTextView_Toolbars_Dock_Area_Left.Name = "_DTextView_Toolbars_Dock_Area_Left";
            this._DTextView_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 217);
            this._DTextView_Toolbars_Dock_Area_Left.ToolbarsManager = this.utbmTextViewMainMenu;
            // 
            // imageGridView
            // 
            this.imageGridView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageGridView.ImageStream")));
            this.imageGridView.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageGridView.Images.SetKeyName(0, "AddTable.bmp");
            this.imageGridView.Images.SetKeyName(1, "Zoom.bmp");
            this.imageGridView.Images.SetKeyName(2, "Copy.bmp");
            this.imageGridView.Images.SetKeyName(3, "Cut.bmp");
            this.imageGridView.Images.SetKeyName(4, "Delete.bmp");
            this.imageGridView.Images.SetKeyName(5, "DeleteTable.bmp");
            this.imageGridView.Images.SetKeyName(6, "Document.bmp");
            this.imageGridView.Images.SetKeyName(7, "EditInformation.bmp");
            this.imageGridView.Images.SetKeyName(8, "EditTable.bmp");
            this.imageGridView.Images.SetKeyName(9, "Find.bmp");
            this.imageGridView.Images.SetKeyName(10, "Help.bmp");
            this.imageGridView.Images.SetKeyName(11, "NavForward.bmp");
            this.imageGridView.Images.SetKeyName(12, "NewCard.bmp");
            this.imageGridView.Images.SetKeyName(13, "NewDocument.bmp");
            this.imageGridView.Images.SetKeyName(14, "Open.bmp");
            this.imageGridView.Images.SetKeyName(15, "OpenSelectedItem.bmp");
            this.imageGridView.Images.SetKeyName(16, "Paste.bmp");
            this.imageGridView.Images.SetKeyName(17, "Print.bmp");
            this.imageGridView.Images.SetKeyName(18, "PrintPreview.bmp");
            this.imageGridView.Images.SetKeyName(19, "PrintPreviewDialog.bmp");
            this.imageGridView.Images.SetKeyName(20, "Properties.bmp");
            this.imageGridView.Images.SetKeyName(21, "Refresh.bmp");
            this.imageGridView.Images.SetKeyName(22, "RefreshDocView.bmp");
            this.imageGridView.Images.SetKeyName(23, "Save.bmp");
            this.imageGridView.Images.SetKeyName(24, "Search.bmp");
            this.imageGridView.Images.SetKeyName(25, "Table.bmp");
            this.imageGridView.Images.SetKeyName(26, "OpenFolder.bmp");
            this.imageGridView.Images.SetKeyName(27, "sharedFolder.bmp");
            this.imageGridView.Images.SetKeyName(28, "user.ico");
            this.imageGridView.Images.SetKeyName(29, "search4people.ico");
            this.imageGridView.Images.SetKeyName(30, "Flag_red.bmp");
            this.imageGridView.Images.SetKeyName(31, "RestrictedPermission_document.bmp");
            this.imageGridView.Images.SetKeyName(32, "excel-ultra.bmp");
            this.imageGridView.Images.SetKeyName(33, "Edit_Undo.bmp");
            this.imageGridView.Images.SetKeyName(34, "warning.ico");
            this.imageGridView.Images.SetKeyName(35, "CheckBoxHS.bmp");
            this.imageGridView.Images.SetKeyName(36, "Alert.bmp");
            this.imageGridView.Images.SetKeyName(37, "Breakpoint.bmp");
            this.imageGridView.Images.SetKeyName(38, "Serious.bmp");
            this.imageGridView.Images.SetKeyName(39, "OK.bmp");
            this.imageGridView.Images.SetKeyName(40, "radar2.gif");
            this.imageGridView.Images.SetKeyName(41, "HTMLPage.bmp");
            // 
            // _DTextView_Toolbars_Dock_Area_Right
            // 
            this._DTextView_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTextView_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DTextView_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._DTextView_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTextView_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(732, 47);
            this._DTextView_Toolbars_Dock_Area_Right.Name = "_DTextView_Toolbars_Dock_Area_Right";
            this._DTextView_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 217);
            this._DTextView_Toolbars_Dock_Area_Right.ToolbarsManager = this.utbmTextViewMainMenu;
            // 
            // _DTextView_Toolbars_Dock_Area_Top
            // 
            this._DTextView_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTextView_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DTextView_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._DTextView_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTextView_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._DTextView_Toolbars_Dock_Area_Top.Name = "_DTextView_Toolbars_Dock_Area_Top";
            this._DTextView_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(732, 47);
            this._DTextView_Toolbars_Dock_Area_Top.ToolbarsManager = this.utbmTextViewMainMenu;
            // 
            // _DTextView_Toolbars_Dock_Area_Bottom
            // 
            this._DTextView_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._DTextView_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._DTextView_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._DTextView_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._DTextView_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 264);
            this._DTextView_Toolbars_Dock_Area_Bottom.Name = "_DTextView_Toolbars_Dock_Area_Bottom";
            this._DTextView_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(732, 0);
            this._DTextView_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utbmTextViewMainMenu;
            // 
            // utbmTextViewButtonMenu
            // 
            appearance73.BackColor = System.Drawing.SystemColors.Control;
            appearance73.BackColor2 = System.Drawing.SystemColors.Control;
            this.utbmTextViewButtonMenu.Appearance = appearance73;
            this.utbmTextViewButtonMenu.DesignerFlags = 1;
            this.utbmTextViewButtonMenu.DockWithinContainer = this.panel1_Fill_Panel;
            this.utbmTextViewButtonMenu.ImageListSmall = this.imageListTextView;
            this.utbmTextViewButtonMenu.LockToolbars = true;
            this.utbmTextViewButtonMenu.MdiMergeable = false;
            this.utbmTextViewButtonMenu.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Fade;
            this.utbmTextViewButtonMenu.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utbmTextViewButtonMenu.ShowFullMenusDelay = 500;
            this.utbmTextViewButtonMenu.ShowQuickCustomizeButton = false;
            this.utbmTextViewButtonMenu.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar5.DockedColumn = 0;
            ultraToolbar5.DockedRow = 0;
            controlContainerTool1.ControlName = "ugdtGeneric";
            controlContainerTool1.InstanceProps.Width = 96;
            ultraToolbar5.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool29,
            controlContainerTool1});
            ultraToolbar5.Text = "utbPatientSummary";
            this.utbmTextViewButtonMenu.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar5});
            this.utbmTextViewButtonMenu.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utbmTextViewButtonMenu.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            this.utbmTextViewButtonMenu.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utbmTextViewButtonMenu.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            labelTool30.SharedProps.Spring = true;
            appearance12.Image = 1;
            buttonTool3.SharedProps.AppearancesSmall.Appearance = appearance12;
            buttonTool3.SharedProps.Caption = "&Print...";
            buttonTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance13.Image = 0;
            buttonTool4.SharedProps.AppearancesSmall.Appearance = appearance13;
            buttonTool4.SharedProps.Caption = "Print Pre&view...";
            buttonTool4.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupMenuTool1.SharedProps.Caption = "&File";
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            buttonTool10.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10});
            buttonTool14.SharedProps.Caption = "&Close";
            buttonTool15.SharedProps.Caption = "Page Set&up...";
            appearance14.Image = 3;
            buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance14;
            buttonTool16.SharedProps.Caption = "Find";
            buttonTool16.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance15.Image = ((object)(resources.GetObject("appearance5.Image")));
            buttonTool17.SharedProps.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = 4;
            buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance16;
            buttonTool17.SharedProps.Caption = "&Copy";
            buttonTool17.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool17.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            controlContainerTool3.ControlName = "ugdtGeneric";
            controlContainerTool3.SharedProps.Caption = "ugdToolbar";
            controlContainerTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.DefaultForToolType;
            controlContainerTool3.SharedProps.Width = 96;
            this.utbmTextViewButtonMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool30,
            buttonTool3,
            buttonTool4,
            popupMenuTool1,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            controlContainerTool3});
            this.utbmTextViewButtonMenu.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbm_ToolClick);
            // 
            // utbmTextViewMainMenu
            // 
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.Control;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Form;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.utbmTextViewMainMenu.Appearance = appearance17;
            this.utbmTextViewMainMenu.DesignerFlags = 1;
            this.utbmTextViewMainMenu.DockWithinContainer = this;
            this.utbmTextViewMainMenu.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.utbmTextViewMainMenu.ImageListSmall = this.imageGridView;
            this.utbmTextViewMainMenu.LockToolbars = true;
            this.utbmTextViewMainMenu.MdiMergeable = false;
            this.utbmTextViewMainMenu.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.utbmTextViewMainMenu.ShowFullMenusDelay = 500;
            this.utbmTextViewMainMenu.ShowQuickCustomizeButton = false;
            this.utbmTextViewMainMenu.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar9.DockedColumn = 0;
            ultraToolbar9.DockedRow = 0;
            ultraToolbar9.IsMainMenuBar = true;
            ultraToolbar9.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool22,
            popupMenuTool26,
            popupMenuTool30,
            popupMenuTool31});
            ultraToolbar9.Settings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            ultraToolbar9.Text = "Main";
            this.utbmTextViewMainMenu.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar9});
            this.utbmTextViewMainMenu.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.utbmTextViewMainMenu.ToolbarSettings.CaptionPlacement = Infragistics.Win.TextPlacement.BelowImage;
            this.utbmTextViewMainMenu.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.utbmTextViewMainMenu.ToolbarSettings.ToolDisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            labelTool7.SharedProps.Spring = true;
            appearance18.Image = "Print.bmp";
            buttonTool21.SharedProps.AppearancesSmall.Appearance = appearance18;
            buttonTool21.SharedProps.Caption = "&Print...";
            buttonTool21.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            appearance19.Image = "PrintPreviewDialog.bmp";
            buttonTool22.SharedProps.AppearancesSmall.Appearance = appearance19;
            buttonTool22.SharedProps.Caption = "Print Pre&view...";
            popupMenuTool25.SharedProps.Caption = "&File";
            buttonTool26.InstanceProps.IsFirstInGroup = true;
            buttonTool84.InstanceProps.IsFirstInGroup = true;
            popupMenuTool25.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool84});
            buttonTool85.SharedProps.Caption = "C&lose";
            buttonTool86.SharedProps.Caption = "Page Set&up...";
            appearance20.Image = 3;
            buttonTool87.SharedProps.AppearancesSmall.Appearance = appearance20;
            buttonTool87.SharedProps.Caption = "Find";
            buttonTool87.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance21.Image = GalvoZa.iCare.Properties.Resources.list_16_16;
            buttonTool88.SharedProps.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = 4;
            buttonTool88.SharedProps.AppearancesSmall.Appearance = appearance22;
            buttonTool88.SharedProps.Caption = "&Copy";
            buttonTool88.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool88.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            popupMenuTool32.SharedProps.Caption = "&Tools";
            popupMenuTool32.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool89,
            buttonTool90,
            buttonTool91,
            buttonTool92});
            appearance23.Image = "Find.bmp";
            buttonTool93.SharedProps.AppearancesSmall.Appearance = appearance23;
            buttonTool93.SharedProps.Caption = "&Search";
            buttonTool93.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            appearance24.Image = "excel-ultra.bmp";
            buttonTool94.SharedProps.AppearancesSmall.Appearance = appearance24;
            buttonTool94.SharedProps.Caption = "&Excel Export";
            buttonTool94.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            appearance25.Image = "Copy.bmp";
            buttonTool95.SharedProps.AppearancesSmall.Appearance = appearance25;
            buttonTool95.SharedProps.Caption = "&Copy Rows to Clipboard";
            buttonTool95.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
            popupMenuTool34.SharedProps.Caption = "&Help";
            popupMenuTool34.SharedProps.Visible = false;
            popupMenuTool34.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool96});
            appearance26.Image = "Help.bmp";
            buttonTool97.SharedProps.AppearancesSmall.Appearance = appearance26;
            buttonTool97.SharedProps.Caption = "Glossary";
            buttonTool97.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool97.SharedProps.Visible = false;
            popupMenuTool35.SharedProps.Caption = "&Edit";
            popupMenuTool35.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool98});
            buttonTool99.SharedProps.Caption = "Select &All";
            buttonTool99.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            appearance27.Image = 33;
            buttonTool100.SharedProps.AppearancesSmall.Appearance = appearance27;
            buttonTool100.SharedProps.Caption = "Reset View";
            buttonTool100.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.utbmTextViewMainMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            labelTool7,
            buttonTool21,
            buttonTool22,
            popupMenuTool25,
            buttonTool85,
            buttonTool86,
            buttonTool87,
            buttonTool88,
            popupMenuTool32,
            buttonTool93,
            buttonTool94,
            buttonTool95,
            popupMenuTool34,
            buttonTool97,
            popupMenuTool35,
            buttonTool99,
            buttonTool100});
            this.utbmTextViewMainMenu.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbm_ToolClick);
            // 
            // DGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 264);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._DTextView_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._DTextView_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._DTextView_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._DTextView_Toolbars_Dock_Area_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DGridView";
            this.panel1.ResumeLayout(false);
            this.panel1_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugdGeneric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbmTextViewButtonMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbmTextViewMainMenu)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #endregion
    }
}
