using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DiCareMain
    {
        private System.ComponentModel.IContainer components;
        public UltraToolbarsManager utbmDiCareMain;
        public UltraTabbedMdiManager ultraMDIDiCareMain;
        private UltraToolbarsDockArea _DiCareMain_Toolbars_Dock_Area_Top;
        private UltraStatusBar ustsDiCareMain;
        private HelpProvider helpProviderDiCareMain;

        /// <summary>
        /// Builds the menus, the tabbed MDI area and the status bar; nothing here talks to the
        /// server, since the form is created before the user signs on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = iCareUtilities.NewComponents(this);
            this.SuspendLayout();
            this.IsMdiContainer = true;

            this.helpProviderDiCareMain = new HelpProvider();
            this.helpProviderDiCareMain.HelpNamespace = "iCare_Population_Management_GUI.chm";

            this.utbmDiCareMain = iCareUtilities.NewToolbarsManager(this.components, this, null);
            this.utbmDiCareMain.Tools.AddRange(new ToolBase[] {
                iCareUtilities.NewPopupTool("File", "&File"), iCareUtilities.NewPopupTool("Tools", "&Tools"), iCareUtilities.NewPopupTool("Window", "&Window"), iCareUtilities.NewPopupTool("Help", "&Help"),
                iCareUtilities.NewPopupTool("Recent Panels", "Recent Panels"), new ListTool("OpenWindowList"), new ListTool("MRUList"),
                iCareUtilities.NewLabelTool("Patient Search Label", "Patient Search:"), new TextBoxTool("txtPatientSearch"), iCareUtilities.NewButtonTool("btnPatientSearchGo", "Go") });
            foreach (string strKey in new string[] { "New Panel", "Quick Patient Search", "RPMS Server", "RPMS Login", "Change Division",
                "Reset User", "Exit", "User Preferences...", "User Access", "Taxonomy Maintenance", "Community Alerts", "Background Jobs",
                "Notifications", "iCare Help", "About iCare" })
            {
                this.utbmDiCareMain.Tools.Add(iCareUtilities.NewButtonTool(strKey, strKey));
            }
            this.utbmDiCareMain.Tools["txtPatientSearch"].SharedProps.Width = 150;
            this.utbmDiCareMain.Tools["New Panel"].SharedProps.Shortcut = Shortcut.CtrlN;
            this.utbmDiCareMain.Tools["Reset User"].SharedProps.Visible = false;
            UltraToolbar utbMenu = new UltraToolbar("Menu");
            utbMenu.IsMainMenuBar = true;
            UltraToolbar utbMainTools = new UltraToolbar("utbMainTools");
            utbMainTools.DockedRow = 1;
            this.utbmDiCareMain.Toolbars.AddRange(new UltraToolbar[] { utbMenu, utbMainTools });
            iCareUtilities.AddToolKeys(utbMenu.Tools, "File", "Tools", "Window", "Help");
            iCareUtilities.AddToolKeys(utbMainTools.Tools, "New Panel", "Patient Search Label", "txtPatientSearch", "btnPatientSearchGo");
            iCareUtilities.AddPopupKeys(this.utbmDiCareMain, "File", "New Panel", "Quick Patient Search", "Recent Panels", "RPMS Server", "RPMS Login", "Change Division",
                "Reset User", "Exit");
            iCareUtilities.AddPopupKeys(this.utbmDiCareMain, "Recent Panels", "MRUList");
            iCareUtilities.AddPopupKeys(this.utbmDiCareMain, "Tools", "User Preferences...", "User Access", "Taxonomy Maintenance", "Community Alerts", "Background Jobs",
                "Notifications");
            iCareUtilities.AddPopupKeys(this.utbmDiCareMain, "Window", "OpenWindowList");
            iCareUtilities.AddPopupKeys(this.utbmDiCareMain, "Help", "iCare Help", "About iCare");
            this.utbmDiCareMain.ToolClick += new ToolClickEventHandler(this.utbmDiCareMain_ToolClick);
            this._DiCareMain_Toolbars_Dock_Area_Top = iCareUtilities.NewDockArea("_DiCareMain_Toolbars_Dock_Area_Top", this.utbmDiCareMain);

            this.ultraMDIDiCareMain = new UltraTabbedMdiManager(this.components);
            this.ultraMDIDiCareMain.MdiParent = this;

            this.ustsDiCareMain = new UltraStatusBar();
            this.ustsDiCareMain.Name = "ustsDiCareMain";
            this.ustsDiCareMain.Dock = DockStyle.Bottom;
            this.ustsDiCareMain.Panels.AddRange(new UltraStatusPanel[] { iCareUtilities.NewStatusPanel("Status", PanelSizingMode.Spring) });

            this.Controls.Add(this.ustsDiCareMain);
            this.Controls.Add(this._DiCareMain_Toolbars_Dock_Area_Top);
            this.ClientSize = new Size(1024, 740);
            this.Icon = iCare.Properties.Resources.MAIN;
            this.KeyPreview = true;
            this.Name = "DiCareMain";
            this.Text = "RPMS iCare";
            this.helpProviderDiCareMain.SetShowHelp(this, true);
            this.FormClosing += new FormClosingEventHandler(this.DiCareMain_FormClosing);
            this.HelpRequested += new HelpEventHandler(this.DiCareMain_HelpRequested);
            this.ResumeLayout(false);
        }
    }
}
