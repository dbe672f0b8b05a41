using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using static GalvoZa.iCare.iCareUtilities;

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
            this.components = NewComponents(this);
            this.SuspendLayout();
            this.IsMdiContainer = true;

            this.helpProviderDiCareMain = new HelpProvider();
            this.helpProviderDiCareMain.HelpNamespace = "iCare_Population_Management_GUI.chm";

            this.utbmDiCareMain = NewToolbarsManager(this.components, this);
            this.utbmDiCareMain.Tools.AddRange(new ToolBase[] {
                NewPopupTool("File", "&File"), NewPopupTool("Tools", "&Tools"), NewPopupTool("Window", "&Window"), NewPopupTool("Help", "&Help"),
                NewPopupTool("Recent Panels", "Recent Panels"), new ListTool("OpenWindowList"), new ListTool("MRUList"),
                NewLabelTool("Patient Search Label", "Patient Search:"), new TextBoxTool("txtPatientSearch"), NewButtonTool("btnPatientSearchGo", "Go") });
            foreach (string strKey in new string[] { "New Panel", "Quick Patient Search", "RPMS Server", "RPMS Login", "Change Division",
                "Reset User", "Exit", "User Preferences...", "User Access", "Taxonomy Maintenance", "Community Alerts", "Background Jobs",
                "Notifications", "iCare Help", "About iCare" })
            {
                this.utbmDiCareMain.Tools.Add(NewButtonTool(strKey, strKey));
            }
            this.utbmDiCareMain.Tools["txtPatientSearch"].SharedProps.Width = 150;
            this.utbmDiCareMain.Tools["New Panel"].SharedProps.Shortcut = Shortcut.CtrlN;
            this.utbmDiCareMain.Tools["Reset User"].SharedProps.Visible = false;
            UltraToolbar utbMenu = new UltraToolbar("Menu");
            utbMenu.IsMainMenuBar = true;
            UltraToolbar utbMainTools = new UltraToolbar("utbMainTools");
            utbMainTools.DockedRow = 1;
            this.utbmDiCareMain.Toolbars.AddRange(new UltraToolbar[] { utbMenu, utbMainTools });
            AddToolKeys(utbMenu.Tools, "File", "Tools", "Window", "Help");
            AddToolKeys(utbMainTools.Tools, "New Panel", "Patient Search Label", "txtPatientSearch", "btnPatientSearchGo");
            AddPopupKeys("File", "New Panel", "Quick Patient Search", "Recent Panels", "RPMS Server", "RPMS Login", "Change Division",
                "Reset User", "Exit");
            AddPopupKeys("Recent Panels", "MRUList");
            AddPopupKeys("Tools", "User Preferences...", "User Access", "Taxonomy Maintenance", "Community Alerts", "Background Jobs",
                "Notifications");
            AddPopupKeys("Window", "OpenWindowList");
            AddPopupKeys("Help", "iCare Help", "About iCare");
            this.utbmDiCareMain.ToolClick += new ToolClickEventHandler(this.utbmDiCareMain_ToolClick);
            this._DiCareMain_Toolbars_Dock_Area_Top = NewDockArea("_DiCareMain_Toolbars_Dock_Area_Top", this.utbmDiCareMain);

            this.ultraMDIDiCareMain = new UltraTabbedMdiManager(this.components);
            this.ultraMDIDiCareMain.MdiParent = this;

            this.ustsDiCareMain = new UltraStatusBar();
            this.ustsDiCareMain.Name = "ustsDiCareMain";
            this.ustsDiCareMain.Dock = DockStyle.Bottom;
            this.ustsDiCareMain.Panels.AddRange(new UltraStatusPanel[] { NewStatusPanel("Status", PanelSizingMode.Spring) });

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

        private void AddPopupKeys(string strPopup, params string[] strKeys)
        {
            AddToolKeys(((PopupMenuTool)this.utbmDiCareMain.Tools[strPopup]).Tools, strKeys);
        }
    }
}
