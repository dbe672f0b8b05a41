using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    public partial class DUserRoles : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fits the editor's toolbar to user access: Add opens the user lookup (not a blank row),
        /// rows are neither edited as text nor deleted, and a Help button explains the list.
        /// With no roles given (the plain constructor) the iCare editor and manager keys are shown.
        /// </summary>
        private void InitToolbar()
        {
            if (KeyList == null)
            {
                KeyList = new string[] { "BQIZCMED", "BQIZMGR", "BQIZTXED" };
                DisplayTextList = new string[] { "Care Mgmt Editor", "Package Manager", "Taxonomy Editor" };
                FilterColumnKey = "EDIT_CANDIDATE";
            }

            UltraToolbarsManager utbm = multipleItemEditor1.UltraToolBarManager;
            utbm.ToolClick -= new ToolClickEventHandler(multipleItemEditor1.utbmMain_ToolClick);
            utbm.ToolClick += new ToolClickEventHandler(UltraToolBarManager_ToolClick);
            utbm.Tools["Add"].SharedProps.ToolTipText = "Add a user with iCare access to the list";
            utbm.Tools["Edit"].SharedProps.Visible = false;
            utbm.Tools["Delete"].SharedProps.Visible = false;

            if (!utbm.Tools.Exists("Help"))
            {
                ButtonTool btnHelp = new ButtonTool("Help");
                btnHelp.SharedProps.Caption = "Help";
                btnHelp.SharedProps.ToolTipText = "Who can be given access";
                btnHelp.SharedProps.AppearancesSmall.Appearance.Image = imageListUserRoles.Images["Help.bmp"];
                utbm.Tools.Add(btnHelp);
                utbm.Toolbars[0].Tools.AddTool("Help");
            }

            // Key changes made outside the cell editor (BeforePerformAction switches this event
            // off while it toggles cells itself) still keep manager and editor keys in step.
            multipleItemEditor1.UltraGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(UltraGrid_AfterCellUpdate);
        }
    }
}
