/*
 * Event handlers for the DPatientView form's Infragistics grids, plus a few labels, a button and a
 * panel. Selection and filter handlers pair each grid with its own status bar and hand both to
 * iCareUtilities helpers. The family history grid also decides which edit, delete and reassign
 * tools are enabled on two toolbar managers. Sort and column-move handlers reapply grouping or
 * merge formatting, with extra merge settings for ugdPCC. Tooltip handlers first call a
 * Create*ToolTipMsg method, then build a ToolTip from strToolTipTitle and strToolTipMsg and keep
 * it in a form field until the matching leave handler disposes it and sets the field to null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iCareControlLibrary1;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Documents.Word;
using System.Drawing.Printing;
using System.Data.SqlClient;

namespace GalvoZa.iCare
{
    public partial class DPatientView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Calls EnableFlagActions twice with the same grid, once for each toolbar manager, so flag
        /// actions are evaluated for the flags toolbar and for the main patient toolbar alike.
        /// </summary>
        private void ugdAlerts_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            iCareUtilities.EnableFlagActions(ugdAlerts, this.utbmFlags);
            iCareUtilities.EnableFlagActions(ugdAlerts, this.utbmPatientMain);
            // Passes the grid and its status bar to the shared row count helper after the toolbars
            // are set.
            iCareUtilities.UpdateStatusBarRowCounts(ugdAlerts, this.ustsFlags);
        }
        /// <summary>
        /// Each handler here hands its grid and that grid's own status bar to the shared helper;
        /// only the pairing differs from handler to handler.
        /// </summary>
        private void ugdReminders_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdReminders, this.ustsReminders);
        }
        private void ugdPatientGPRA_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdPatientGPRA, this.ustsPatientGPRA);
        }
        private void ugdRefs_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdRefs, this.ustsRefs);
        }
        private void ugdProblemList_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdProblemList, this.ustsProblemList);
        }
        private void ugdRegReminders_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdRegReminders, this.ustsRegReminders);
        }
        /// <summary>
        /// Besides passing the grid and status bar to the row count helper, this works out three
        /// enabled flags from the selected rows and applies them to both the family history toolbar
        /// and the main toolbar.
        /// </summary>
        private void ugdFamilyHistoryTab_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdFamilyHistoryTab, this.ustsFamilyHistoryTab);

            // All three flags start true and are cleared only by the checks below, or when no row
            // is selected.
            bool enableEdit = true;
            bool enableDelete = true;
            bool enableReassign = true;

            if (this.ugdFamilyHistoryTab.Selected.Rows.Count > 0)
            {
                // When the band has no FHRIEN column this check is skipped, and edit and delete
                // stay enabled for any selection.
                if (this.ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns.IndexOf("FHRIEN") != -1)
                {
                    // An empty string means "no reference value yet", so the first non-empty
                    // FHRIEN becomes the reference. For example, selected values "12", "12", "15"
                    // give reference "12"; the third row differs, so edit and delete are turned
                    // off. Values "", "12" leave both on, because the empty first value is never
                    // used as the reference.
                    string strFHRIEN = String.Empty;

                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow gridRow in this.ugdFamilyHistoryTab.Selected.Rows)
                    {
                        // A row whose FHRIEN is empty while a reference exists counts as a
                        // mismatch, because it differs from the reference.
                        if (strFHRIEN.Length == 0)
                            strFHRIEN = iCareUtilities.UGCToStr(gridRow, "FHRIEN");
                        else if (strFHRIEN != iCareUtilities.UGCToStr(gridRow, "FHRIEN"))
                        {
                            // One mismatch is enough, so the loop stops at the first one.
                            enableDelete = false;
                            enableEdit = false;
                            break;
                        }
                    }
                }

                // Reassign is turned off if any selected row has an empty FHCIEN. When the column
                // is missing, reassign stays enabled.
                if (this.ugdFamilyHistoryTab.DisplayLayout.Bands[0].Columns.IndexOf("FHCIEN") != -1)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow gridRow in this.ugdFamilyHistoryTab.Selected.Rows)
                    {
                        if (iCareUtilities.UGCToStr(gridRow, "FHCIEN").Length == 0)
                        {
                            enableReassign = false;
                            break;
                        }
                    }
                }

            }
            else
            {
                // With no rows selected, all three actions are turned off.
                enableEdit = false;
                enableDelete = false;
                enableReassign = false;
            }

            // The same three flags go to two toolbar managers. The main toolbar names its tools
            // "Edit Family HX" and "Delete Family HX", so the keys differ between the two.
            this.utbmFamilyHistory.Tools["Edit Family History"].SharedProps.Enabled = enableEdit;
            this.utbmFamilyHistory.Tools["Delete Family History"].SharedProps.Enabled = enableDelete;
            this.utbmFamilyHistory.Tools["Reassign Condition"].SharedProps.Enabled = enableReassign;

            // The main toolbar keeps its own copies of the tools, so both toolbar managers must be
            // updated.
            this.utbmPatientMain.Tools["Edit Family HX"].SharedProps.Enabled = enableEdit;
            this.utbmPatientMain.Tools["Delete Family HX"].SharedProps.Enabled = enableDelete;
            this.utbmPatientMain.Tools["Reassign Condition"].SharedProps.Enabled = enableReassign;
        }
        /// <summary>
        /// Whatever grid raises this event, the handler works on ugdDxTagFactors and
        /// ustsDxTagFactors.
        /// </summary>
        private void ugdDiagnosisCategories_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdDxTagFactors, this.ustsDxTagFactors);
        }
        /// <summary>
        /// Each of these filter handlers hands its grid and that grid's own status bar to the
        /// shared helper, as the selection handlers do.
        /// </summary>
        private void ugdProblemList_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdProblemList, this.ustsProblemList);
        }
        private void ugdRefs_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdRefs, this.ustsRefs);
        }
        /// <summary>
        /// The alerts grid reports to ustsFlags, not to a bar named for alerts.
        /// </summary>
        private void ugdAlerts_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdAlerts, this.ustsFlags);
        }
        private void ugdReminders_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdReminders, this.ustsReminders);
        }
        private void ugdPatientGPRA_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdPatientGPRA, this.ustsPatientGPRA);
        }
        private void ugdRegReminders_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.UpdateStatusBarRowCounts(ugdRegReminders, this.ustsRegReminders);            
        }
        private void ugdDxCats_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
        }
        /// <summary>
        /// Reapplies group-by formatting after the sort changes; a sort change can regroup the
        /// rows.
        /// </summary>
        private void ugdSnapDiagTags_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
            iCareUtilities.SetUGGroupByFormat(ugdSnapDiagTags);
        }
        /// <summary>
        /// Like the filter handler above, this formats ugdDxTagFactors, not a grid named after the
        /// handler.
        /// </summary>
        private void ugdDiagnosisCategories_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
            iCareUtilities.SetUGGroupByFormat(ugdDxTagFactors);
        }
        private void ugdPatTreatmentPrompts_AfterSortChange(object sender, BandEventArgs e)
        {
        }
        /// <summary>
        /// The allergies, family history, measurements and routine events grids each reapply
        /// group-by formatting on themselves.
        /// </summary>
        private void ugdPatAllergies_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
            iCareUtilities.SetUGGroupByFormat(ugdPatAllergies);            
        }
        private void ugdCommunityAlerts_AfterSortChange(object sender, BandEventArgs e)
        {
        }
        private void ugdFamilyHistory_AfterSortChange(object sender, BandEventArgs e)
        {
            iCareUtilities.SetUGGroupByFormat(ugdFamilyHistory);            
        }
        private void ugdLastMeasurements_AfterSortChange(object sender, BandEventArgs e)
        {
            iCareUtilities.SetUGGroupByFormat(ugdLastMeasurements);
        }
        private void ugdLastRoutineEvents_AfterSortChange(object sender, BandEventArgs e)
        {
            iCareUtilities.SetUGGroupByFormat(ugdLastRoutineEvents);
        }
        /// <summary>
        /// Shared sort handler. Every grid except the two reminder grids has the helper's merge
        /// formatting reapplied with argument 1. For ugdPCC, three columns then get their own merge
        /// settings.
        /// </summary>
        private void ugd_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
            // reminder grids keep their own merge settings
            if (((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name != "ugdReminders" && ((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name != "ugdRegReminders")
            {
               // Skipped for ugdReminders and ugdRegReminders, so their merge settings stay as
               // they are.
               iCareUtilities.SetUGMergeColFormat((Infragistics.Win.UltraWinGrid.UltraGrid)sender, 1);
            }

            // This runs after SetUGMergeColFormat, so for ugdPCC these three column settings are
            // set last.
            if (((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name == "ugdPCC")
            {
                UltraGridColumn ugc;

                // Each column is looked up with Exists first, so a layout without it is simply
                // skipped rather than indexed.
                if (this.ugdPCC.Rows.Band.Columns.Exists("LAB_DATE"))
                {
                    ugc = this.ugdPCC.Rows.Band.Columns["LAB_DATE"];
                    // MergeSameValue merges neighbouring cells with equal values, and
                    // MergedCellStyle.Always keeps the column merged whether or not it is sorted.
                    // The content area is VirtualRect.
                    ugc.MergedCellContentArea = MergedCellContentArea.VirtualRect;
                    ugc.MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                    ugc.MergedCellStyle = MergedCellStyle.Always;
                }

                if (this.ugdPCC.Rows.Band.Columns.Exists("PAR_PANEL_NAME"))
                {
                    ugc = this.ugdPCC.Rows.Band.Columns["PAR_PANEL_NAME"];
                    ugc.MergedCellContentArea = MergedCellContentArea.VirtualRect;
                    ugc.MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                    ugc.MergedCellStyle = MergedCellStyle.Always;
                }

                if (this.ugdPCC.Rows.Band.Columns.Exists("SUB_PANEL_NAME"))
                {
                    ugc = this.ugdPCC.Rows.Band.Columns["SUB_PANEL_NAME"];
                    ugc.MergedCellContentArea = MergedCellContentArea.VirtualRect;
                    ugc.MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                    ugc.MergedCellStyle = MergedCellStyle.Always;
                }

            }

        }
        /// <summary>
        /// Passes the grid that raised the event to ViewSelectedResultVisit, so one handler can
        /// serve several result grids.
        /// </summary>
        private void ugd_Results_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            ViewSelectedResultVisit((Infragistics.Win.UltraWinGrid.UltraGrid)sender);
        }
        /// <summary>
        /// Shared filter handler. It maps the grid's Name to its status bar and passes both to
        /// AfterRowFilterChanged_Common. For example, "ugdAlerts" maps to ustsFlags. A name not
        /// listed leaves status null, and null is what the helper receives.
        /// </summary>
        private void ugd_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGrid oUltraGrid = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
            Infragistics.Win.UltraWinStatusBar.UltraStatusBar status = null;

            switch(oUltraGrid.Name)
            {
                case "ugdProblemList":
                    status = this.ustsProblemList;
                    break;
                case "ugdAlerts":
                    status = this.ustsFlags;
                    break;
                case "ugdReminders":
                    status = this.ustsReminders;
                    break;
                case "ugdPatientGPRA":
                    status = this.ustsPatientGPRA;
                    break;
                case "ugdRefs":
                    status = this.ustsRefs;
                    break;
                case "ugdPCC":
                    status = this.ustsPCC;
                    break;
                case "ugdDxTagFactors":
                    status = this.ustsDxTagFactors;
                    break;
                case "ugdRegReminders":
                    status = this.ustsRegReminders;
                    break;
                case "ugdFamilyHistoryTab":
                    status = this.ustsFamilyHistoryTab;
                    break;
            }
            iCareUtilities.AfterRowFilterChanged_Common(oUltraGrid, status);
        }
        /// <summary>
        /// Cancels cell activation, so clicking a cell never makes that cell active. Instead the
        /// click leaves exactly one row selected: the clicked one.
        /// </summary>
        private void ugd_BeforeCellActivate(object sender, Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e)
        {
            // force single row selection
            e.Cancel = true;
            ((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Selected.Rows.Clear(); 
            // The old selection is cleared just before this, so the clicked row is the only one
            // selected.
            e.Cell.Row.Selected = true;
            // UltraGrid implements ISelectionManager; the cast gives access to SetPivotItem, which
            // makes the clicked row the pivot for later range selection.
            Infragistics.Win.ISelectionManager selMgr = (Infragistics.Win.UltraWinGrid.UltraGrid)sender; 
            selMgr.SetPivotItem( e.Cell.Row, false );
        }
        /// <summary>
        /// Reacts only to plain or merged cells. It builds the message for the grid's Name and the
        /// cell, then shows it on the grid through a new ToolTip kept in ttpCoverSheet.
        /// </summary>
        private void ugd_Common_MouseEnterElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement || e.Element is MergedCellUIElement))
            { return; }

            // Retrieve the cell context.
            UltraGridCell oCell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

            if (oCell != null)
            {
                CreateToolTipMsg(((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name, oCell);
                // A fresh ToolTip is created on every enter; only the leave handler disposes it.
                ttpCoverSheet = new System.Windows.Forms.ToolTip();
                ttpCoverSheet.ToolTipTitle = this.strToolTipTitle;
                ttpCoverSheet.SetToolTip(((Infragistics.Win.UltraWinGrid.UltraGrid)sender), this.strToolTipMsg);
                // The tip stays up for 32000 ms (32 s) and appears or reappears after 100 ms.
                ttpCoverSheet.AutoPopDelay = 32000;
                ttpCoverSheet.InitialDelay = 100;
                ttpCoverSheet.ReshowDelay = 100;
            }
        }
        /// <summary>
        /// Ignores elements that are not cells, matching the enter handler's filter.
        /// </summary>
        private void ugd_Common_MouseLeaveElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement || e.Element is MergedCellUIElement))
            { return; }

            if (ttpCoverSheet != null)
            {
                // Clears the text on the form, disposes the tooltip and sets the field to null.
                // The null check then makes a repeated leave do nothing, and the next enter builds
                // a new tooltip.
                ttpCoverSheet.SetToolTip(this, string.Empty);//removes tooltip
                ttpCoverSheet.Dispose();
                ttpCoverSheet = null;
            }
        }
        /// <summary>
        /// Repeats ugd_Common_MouseEnterElement step for step and uses the same ttpCoverSheet
        /// field, so a leave from either handler pair removes the tooltip from either.
        /// </summary>
        private void ugd_ColumnSize_MouseEnterElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement || e.Element is MergedCellUIElement))
            { return; }

            // Retrieve the cell context.
            UltraGridCell oCell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

            if (oCell != null)
            {
                CreateToolTipMsg(((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name, oCell);
                ttpCoverSheet = new System.Windows.Forms.ToolTip();
                ttpCoverSheet.ToolTipTitle = this.strToolTipTitle;
                ttpCoverSheet.SetToolTip(((Infragistics.Win.UltraWinGrid.UltraGrid)sender), this.strToolTipMsg);
                ttpCoverSheet.AutoPopDelay = 32000;
                ttpCoverSheet.InitialDelay = 100;
                ttpCoverSheet.ReshowDelay = 100;
            }
        }
        /// <summary>
        /// Same cleanup as ugd_Common_MouseLeaveElement, on the shared ttpCoverSheet field.
        /// </summary>
        private void ugd_ColumnSize_MouseLeaveElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement || e.Element is MergedCellUIElement))
            { return; }

            if (ttpCoverSheet != null)
            {
                ttpCoverSheet.SetToolTip(this, string.Empty);//removes tooltip
                ttpCoverSheet.Dispose();
                ttpCoverSheet = null;
            }
        }
        /// <summary>
        /// Removes the "(Custom)" entry from the filter drop-down, but only for columns that have
        /// their own ValueList.
        /// </summary>
        private void ugd_BeforeRowFilterDropDown(object sender, Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventArgs e)
        {            
            if (e.Column.ValueList != null)
            {
                // Compares each item's DataValue as text and removes only the first match.
                for (int i = 0; i < e.ValueList.ValueListItems.Count; i++)
                {
                    if (e.ValueList.ValueListItems[i].DataValue.ToString() == "(Custom)")
                    {
                        // The loop stops right after RemoveAt, so shifted indexes are never
                        // visited.
                        e.ValueList.ValueListItems.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Runs the same merge steps as ugd_AfterSortChange after a column is moved: the helper for
        /// every grid except the two reminder grids, then the three ugdPCC columns.
        /// </summary>
        private void ugd_AfterColPosChanged(object sender, Infragistics.Win.UltraWinGrid.AfterColPosChangedEventArgs e)
        {
            // reminder grids keep their own merge settings
            if (((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name != "ugdReminders" && ((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name != "ugdRegReminders")
            {
                iCareUtilities.SetUGMergeColFormat((Infragistics.Win.UltraWinGrid.UltraGrid)sender,1);
            }

            // These settings come after the helper call, so they are set last for ugdPCC.
            if (((Infragistics.Win.UltraWinGrid.UltraGrid)sender).Name == "ugdPCC")
            {
                UltraGridColumn ugc;

                if (this.ugdPCC.Rows.Band.Columns.Exists("LAB_DATE"))
                {
                    ugc = this.ugdPCC.Rows.Band.Columns["LAB_DATE"];
                    ugc.MergedCellContentArea = MergedCellContentArea.VirtualRect;
                    ugc.MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                    ugc.MergedCellStyle = MergedCellStyle.Always;
                }

                if (this.ugdPCC.Rows.Band.Columns.Exists("PAR_PANEL_NAME"))
                {
                    ugc = this.ugdPCC.Rows.Band.Columns["PAR_PANEL_NAME"];
                    ugc.MergedCellContentArea = MergedCellContentArea.VirtualRect;
                    ugc.MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                    ugc.MergedCellStyle = MergedCellStyle.Always;
                }

                if (this.ugdPCC.Rows.Band.Columns.Exists("SUB_PANEL_NAME"))
                {
                    ugc = this.ugdPCC.Rows.Band.Columns["SUB_PANEL_NAME"];
                    ugc.MergedCellContentArea = MergedCellContentArea.VirtualRect;
                    ugc.MergedCellEvaluationType = MergedCellEvaluationType.MergeSameValue;
                    ugc.MergedCellStyle = MergedCellStyle.Always;
                }

            }

        }
        /// <summary>
        /// After the shared enter helper, on the "Cover Sheet" or "Patient Snapshot" tab, any grid
        /// except allergies and barriers turns on the first and fourth of the sixteen menu option
        /// flags and turns the rest off.
        /// </summary>
        private void ugd_Enter(object sender, System.EventArgs e)
        {
            iCareUtilities.ugd_Enter_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender);

            // Tabs are matched by their Key strings; any other tab leaves the menu options as they
            // are.
            if (this.utcPatientView.ActiveTab.Key == "Cover Sheet")
            {
                // Entering ugdPatAllergies or ugdBarriers does not update the menu options.
                if ((Infragistics.Win.UltraWinGrid.UltraGrid)sender != this.ugdPatAllergies && (Infragistics.Win.UltraWinGrid.UltraGrid)sender != this.ugdBarriers)
                {
                    this.UpdateTabRelatedMenuOptions(
                        true
                        , false
                        , false
                        , true
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false);
                }
            }

            if (this.utcPatientView.ActiveTab.Key == "Patient Snapshot")
            {
                if ((Infragistics.Win.UltraWinGrid.UltraGrid)sender != this.ugdPatAllergies && (Infragistics.Win.UltraWinGrid.UltraGrid)sender != this.ugdBarriers)
                {
                    this.UpdateTabRelatedMenuOptions(
                        true
                        , false
                        , false
                        , true
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false
                        , false);
                }
            }            
        }
        /// <summary>
        /// On either of the two tabs, leaving any grid sets all sixteen menu option flags false.
        /// This includes allergies and barriers, which were left alone on enter.
        /// </summary>
        private void ugd_Leave(object sender, System.EventArgs e)
        {
            iCareUtilities.ugd_Leave_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender);

            if (this.utcPatientView.ActiveTab.Key == "Cover Sheet")
            {
                this.UpdateTabRelatedMenuOptions(
                    false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false);
            }

            if (this.utcPatientView.ActiveTab.Key == "Patient Snapshot")
            {
                this.UpdateTabRelatedMenuOptions(
                    false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false
                    , false);
            }            
        }
        /// <summary>
        /// Checks the sender for null before casting, then hands the grid and the event args to the
        /// shared custom filter helper.
        /// </summary>
        private void ugd_BeforeCustomFilterDialog(object sender, Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventArgs e)
        {
            if (sender != null)
            {
                iCareUtilities.ugd_BeforeCustomFilterDialog_Common((Infragistics.Win.UltraWinGrid.UltraGrid)sender, e);
            }
        }
        /// <summary>
        /// Shows a tooltip only over plain cells in the TEXT column; merged cells are ignored. The
        /// message is built from that cell before the ToolTip is created.
        /// </summary>
        private void ugdPatientGPRA_MouseEnterElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
            { return; }

            // Retrieve the cell context.
            UltraGridCell oCell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

            if (oCell != null && oCell.Column.Key == "TEXT")
            {
                // Show the row context in the tooltip.
                CreateGPRAAggToolTipMsg(oCell);
                // Stored in ttpGPRA and bound directly to ugdPatientGPRA, not to the sender.
                ttpGPRA = new System.Windows.Forms.ToolTip();
                ttpGPRA.ToolTipTitle = this.strToolTipTitle;
                ttpGPRA.SetToolTip(this.ugdPatientGPRA, this.strToolTipMsg);
                ttpGPRA.AutoPopDelay = 32000;
                ttpGPRA.InitialDelay = 100;
                ttpGPRA.ReshowDelay = 100;
            }
        }
        /// <summary>
        /// Disposes and nulls ttpGPRA; the null check makes a repeated leave do nothing.
        /// </summary>
        private void ugdPatientGPRA_MouseLeaveElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
            { return; }

            if (ttpGPRA != null)
            {
                ttpGPRA.SetToolTip(this, string.Empty);//removes tooltip
                ttpGPRA.Dispose();
                ttpGPRA = null;
            }
        }
        /// <summary>
        /// Shows a tooltip only for REM_DESC cells, using CreateReminderToolTipMsg.
        /// </summary>
        private void ugdReminders_MouseEnterElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
            { return; }

            // Retrieve the cell context.
            UltraGridCell oCell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

            if (oCell != null && oCell.Column.Key == "REM_DESC")
            {
                // Show the row context in the tooltip.
                CreateReminderToolTipMsg(oCell);
                // Kept in ttpReminders, the same field the registry reminders grid uses.
                ttpReminders = new System.Windows.Forms.ToolTip();
                ttpReminders.ToolTipTitle = this.strToolTipTitle;
                ttpReminders.SetToolTip(this.ugdReminders, this.strToolTipMsg);
                ttpReminders.AutoPopDelay = 32000;
                ttpReminders.InitialDelay = 100;
                ttpReminders.ReshowDelay = 100;
            }
        }
        /// <summary>
        /// Disposes and nulls ttpReminders, which may have been created by either reminder grid.
        /// </summary>
        private void ugdReminders_MouseLeaveElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
            { return; }

            if (ttpReminders != null)
            {
                ttpReminders.SetToolTip(this, string.Empty);//removes tooltip
                ttpReminders.Dispose();
                ttpReminders = null;
            }
        }
        /// <summary>
        /// Same steps as the ugdReminders handler, including the shared ttpReminders field, but the
        /// tip is bound to ugdRegReminders.
        /// </summary>
        private void ugdRegReminders_MouseEnterElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
            { return; }

            // Retrieve the cell context.
            UltraGridCell oCell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

            if (oCell != null && oCell.Column.Key == "REM_DESC")
            {
                // Show the row context in the tooltip.
                CreateReminderToolTipMsg(oCell);
                ttpReminders = new System.Windows.Forms.ToolTip();
                ttpReminders.ToolTipTitle = this.strToolTipTitle;
                ttpReminders.SetToolTip(this.ugdRegReminders, this.strToolTipMsg);
                ttpReminders.AutoPopDelay = 32000;
                ttpReminders.InitialDelay = 100;
                ttpReminders.ReshowDelay = 100;
            }
        }
        /// <summary>
        /// Same cleanup as ugdReminders_MouseLeaveElement on the shared field.
        /// </summary>
        private void ugdRegReminders_MouseLeaveElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement))
            { return; }

            if (ttpReminders != null)
            {
                ttpReminders.SetToolTip(this, string.Empty);//removes tooltip
                ttpReminders.Dispose();
                ttpReminders = null;
            }
        }
        /// <summary>
        /// Unlike the GPRA and reminder handlers, this accepts merged cells and any column, so
        /// merged LAB_DATE and panel name cells also get a tooltip.
        /// </summary>
        private void ugdPCC_MouseEnterElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement || e.Element is MergedCellUIElement))
            { return; }

            // Retrieve the cell context.
            UltraGridCell oCell = e.Element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

            if (oCell != null)
            {
                // Show the row context in the tooltip.
                this.CreatePCCToolTipMsg(oCell);
                this.ttpPCC = new System.Windows.Forms.ToolTip();
                this.ttpPCC.ToolTipTitle = this.strToolTipTitle;
                this.ttpPCC.SetToolTip((Infragistics.Win.UltraWinGrid.UltraGrid)sender, this.strToolTipMsg);
                this.ttpPCC.AutoPopDelay = 32000;
                this.ttpPCC.InitialDelay = 100;
                this.ttpPCC.ReshowDelay = 100;
            }
        }
        /// <summary>
        /// Filters the same element types as the enter handler, then disposes and nulls ttpPCC.
        /// </summary>
        private void ugdPCC_MouseLeaveElement(Object sender, UIElementEventArgs e)
        {
            if (!(e.Element is CellUIElement || e.Element is MergedCellUIElement))
            { return; }

            if (this.ttpPCC != null)
            {
                this.ttpPCC.SetToolTip(this, string.Empty);//removes tooltip
                this.ttpPCC.Dispose();
                this.ttpPCC = null;
            }
        }
        /// <summary>
        /// Creates a new ToolTip on each hover, titled "HRNs", whose text is the label's own Text.
        /// </summary>
        private void lblHRNData_MouseHover(object sender, EventArgs e)
        {
            this.ttpHRNs = new System.Windows.Forms.ToolTip();
            this.ttpHRNs.ToolTipTitle = "HRNs";
            this.ttpHRNs.SetToolTip(((Label)sender), ((Label)sender).Text);
            this.ttpHRNs.AutoPopDelay = 32000;
            this.ttpHRNs.InitialDelay = 100;
            this.ttpHRNs.ReshowDelay = 100;
        }
        /// <summary>
        /// Builds the message from lblCommunityData's text, not from the button, and shows it on
        /// the button that raised the event.
        /// </summary>
        private void ubtnCommunity_MouseHover(object sender, EventArgs e)
        {
            this.CreatePatientListToolTipMsg(this.lblCommunityData.Text);

            // Unlike the other handlers, this creates the ToolTip only once and reuses it on later
            // hovers, updating its title and text each time.
            if (this.ttpDemographics == null)
            {
                this.ttpDemographics = new System.Windows.Forms.ToolTip();
            }
            this.ttpDemographics.ToolTipTitle = this.strToolTipTitle;
            this.ttpDemographics.SetToolTip(((Infragistics.Win.Misc.UltraButton)sender), this.strToolTipMsg);
            // This tip stays up for 20000 ms (20 s), shorter than the 32 s used elsewhere.
            this.ttpDemographics.AutoPopDelay = 20000;
            this.ttpDemographics.InitialDelay = 100;
            this.ttpDemographics.ReshowDelay = 100;
        }

        /// <summary>
        /// Resizes the cover sheet splitter to the fill panel and refreshes its split containers
        /// </summary>        
        private void utpcCoverSheet_Fill_Panel_SizeChanged(object sender, EventArgs e)
        {
            // Sizes the splitter to the fill panel's client area first, so the split containers
            // are refreshed against the new size.
            this.splCoverSheet.Size = this.utpcCoverSheet_Fill_Panel.ClientSize;

            foreach (System.Windows.Forms.Control myControl in this.utpcCoverSheet_Fill_Panel.Controls)
            {
                // Uses an exact type match, so only direct children of the fill panel whose type
                // is exactly SplitContainer are refreshed; subclasses and nested containers are
                // skipped.
                if (myControl.GetType() == typeof(System.Windows.Forms.SplitContainer))
                {
                    RefreshSplitContainer((System.Windows.Forms.SplitContainer)myControl);
                }
            }
        }        
    }
}
