/*
 * Lists the user's panels in a grid and runs the panel commands on the selected rows. RefreshView
 * reloads the list from the server into the form's data set and restores the selection by
 * PANEL_ID. Every selection change then runs UpdateToolStates, which enables commands by how many
 * rows are selected and whether each may be written. Each command works from SelectedPanelRows,
 * the DataRows behind the selected grid rows, and most commands call RefreshView when done.
 * Editing and deleting take the server panel lock first, and a panel open in a window is either
 * handed to that window or closed before the command acts on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The main window's Panel List tab: the panels the user owns or that are shared with the
    /// user ("BQI GET PANEL LIST"), with new, open, edit, copy, delete, share and repopulate.
    /// </summary>
    public class mdiPanelList : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager utbmPanelList;
        private UltraToolbarsDockArea _mdiPanelList_Toolbars_Dock_Area_Top;
        public UltraGrid ugdPanelList;
        private UltraStatusBar ustsPanelList;
        /// <summary>
        /// Holds at most one table, PanelList, which is replaced on each RefreshView.
        /// </summary>
        private DataSet m_dsPanelList = new DataSet();

        /// <summary>
        /// These strings are the tool keys, the captions and the toolbar order. ToolClick and
        /// UpdateToolStates look tools up by the same strings, so a renamed key must be changed
        /// there too.
        /// </summary>
        private static readonly string[] s_strTools = { "New", "Open", "Edit", "Copy", "Delete", "Share", "Repopulate", "Refresh" };

        public mdiPanelList()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = iCareUtilities.NewComponents(this);
            this.SuspendLayout();

            this.ugdPanelList = iCareUtilities.NewGrid("ugdPanelList");
            this.ugdPanelList.InitializeLayout += new InitializeLayoutEventHandler(this.ugdPanelList_InitializeLayout);
            this.ugdPanelList.AfterSelectChange += new AfterSelectChangeEventHandler(this.ugdPanelList_AfterSelectChange);
            this.ugdPanelList.AfterRowFilterChanged += new AfterRowFilterChangedEventHandler(this.ugdPanelList_AfterRowFilterChanged);
            this.ugdPanelList.DoubleClickRow += new DoubleClickRowEventHandler(this.ugdPanelList_DoubleClickRow);

            this.utbmPanelList = iCareUtilities.NewToolbarsManager(this.components, this, null);
            UltraToolbar utbPanelList = new UltraToolbar("utbPanelList");
            this.utbmPanelList.Toolbars.AddRange(new UltraToolbar[] { utbPanelList });
            foreach (string strKey in s_strTools)
            {
                this.utbmPanelList.Tools.Add(iCareUtilities.NewButtonTool(strKey, strKey));
                utbPanelList.Tools.AddTool(strKey);
            }
            this.utbmPanelList.ToolClick += new ToolClickEventHandler(this.utbmPanelList_ToolClick);
            this._mdiPanelList_Toolbars_Dock_Area_Top = iCareUtilities.NewDockArea("_mdiPanelList_Toolbars_Dock_Area_Top", this.utbmPanelList);

            this.ustsPanelList = new UltraStatusBar();
            this.ustsPanelList.Name = "ustsPanelList";
            this.ustsPanelList.Dock = DockStyle.Bottom;
            foreach (string strKey in new string[] { "Spring", "Selected", "Visible", "Total" })
            {
                this.ustsPanelList.Panels.AddRange(new UltraStatusPanel[] { iCareUtilities.NewStatusPanel(strKey, (strKey == "Spring") ? PanelSizingMode.Spring : PanelSizingMode.Automatic) });
            }

            this.Controls.Add(this.ugdPanelList);
            this.Controls.Add(this.ustsPanelList);
            this.Controls.Add(this._mdiPanelList_Toolbars_Dock_Area_Top);
            this.ClientSize = new Size(900, 600);
            this.Name = "mdiPanelList";
            this.Text = "Panel List";
            this.FormClosing += new FormClosingEventHandler(this.mdiPanelList_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reloads the panel list and keeps the selection of the panels still listed.
        /// </summary>
        public void RefreshView()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<string> lstSelected = new List<string>();
                // The PANEL_ID of each selected row is remembered before the grid is rebound,
                // because rebinding replaces the grid's rows.
                foreach (UltraGridRow row in this.ugdPanelList.Selected.Rows)
                {
                    lstSelected.Add(iCareUtilities.UGCToStr(row, "PANEL_ID"));
                }

                // The reply is copied so that the FLAGS rewrite below changes only this form's
                // table.
                DataTable dtPanels = iCareDocumentManager.Current.RPMSDataTable("BQI GET PANEL LIST", "PanelList").Copy();
                // Setting the primary key requires PANEL_ID to be unique and non-null in the
                // reply; duplicate or null IDs make the assignment throw.
                dtPanels.PrimaryKey = new DataColumn[] { dtPanels.Columns["PANEL_ID"] };
                // The flag column shows "YES"; RefreshSessionFlags keeps it in step the same way.
                foreach (DataRow dr in dtPanels.Rows)
                {
                    // For example, Y becomes YES, and N or an empty value becomes an empty string.
                    dr["FLAGS"] = (iCareUtilities.RowToValStr(dr, "FLAGS") == "Y") ? "YES" : string.Empty;
                }
                // AcceptChanges marks the rewritten rows as unchanged, so the table starts with no
                // pending edits.
                dtPanels.AcceptChanges();
                if (m_dsPanelList.Tables.IndexOf("PanelList") != -1)
                {
                    m_dsPanelList.Tables.Remove("PanelList");
                }
                m_dsPanelList.Tables.Add(dtPanels);
                // The view is sorted by panel name before binding, so the grid's row order, and
                // the first row chosen below, follow the name.
                dtPanels.DefaultView.Sort = "PANEL_NAME";
                this.ugdPanelList.DataSource = dtPanels.DefaultView;
                iCareUtilities.SetUGDisplayFormats(this.ugdPanelList);

                this.ugdPanelList.Selected.Rows.Clear();
                foreach (UltraGridRow row in this.ugdPanelList.Rows)
                {
                    // A panel that is no longer in the reply simply has no row to select.
                    if (lstSelected.Contains(iCareUtilities.UGCToStr(row, "PANEL_ID")))
                    {
                        row.Selected = true;
                    }
                }
                // If none of the earlier selection survives, as on the first load, the first row
                // is activated, selected and made the Shift-click pivot; an empty list leaves
                // nothing selected.
                if (this.ugdPanelList.Selected.Rows.Count == 0 && this.ugdPanelList.Rows.Count > 0)
                {
                    this.ugdPanelList.Rows[0].Activate();
                    this.ugdPanelList.Rows[0].Selected = true;
                    ((ISelectionManager)this.ugdPanelList).SetPivotItem(this.ugdPanelList.Rows[0], false);
                }
                UpdateToolStates();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void ugdPanelList_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = e.Layout.Bands[0];
            // The ID and owner columns stay in the table for the commands to read but are hidden
            // from the user.
            foreach (string strCol in new string[] { "PANEL_ID", "OWNER", "PANEL_IEN", "SOURCE_NAME", "AUTOPOPULATE_FLAG" })
            {
                if (band.Columns.Exists(strCol)) band.Columns[strCol].Hidden = true;
            }
            if (band.Columns.Exists("PANEL_NAME"))
            {
                band.Columns["PANEL_NAME"].Header.VisiblePosition = 0;
            }
            string[,] captions = { { "PANEL_NAME", "Panel Name" }, { "PANEL_DESCRIPTION", "Description" }, { "OWNER_NAME", "Owner" },
                { "SOURCE_TYPE", "Type" }, { "SHARE_ACCESS", "Access" }, { "TOTAL_PATIENTS", "Patients" },
                { "DT_LAST_POPULATED", "Last Populated" }, { "FLAGS", "Flags" }, { "AUTO_STATUS", "Status" } };
            for (int i = 0; i < captions.GetLength(0); i++)
            {
                if (band.Columns.Exists(captions[i, 0])) band.Columns[captions[i, 0]].Header.Caption = captions[i, 1];
            }
            if (band.Columns.Exists("AUTO_STATUS"))
            {
                ValueList vlStatus = new ValueList();
                vlStatus.ValueListItems.Add("2", "Repopulating");
                band.Columns["AUTO_STATUS"].ValueList = vlStatus;
            }
            if (band.Columns.Exists("SHARE_ACCESS"))
            {
                ValueList vlAccess = new ValueList();
                vlAccess.ValueListItems.Add("O", "Owner");
                vlAccess.ValueListItems.Add("R", "Read Only");
                vlAccess.ValueListItems.Add("RW", "Read/Write");
                band.Columns["SHARE_ACCESS"].ValueList = vlAccess;
            }
        }

        private void ugdPanelList_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            UpdateToolStates();
        }

        private void ugdPanelList_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            iCareUtilities.AfterRowFilterChanged_Common(this.ugdPanelList, this.ustsPanelList);
        }

        private void ugdPanelList_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            OpenSelectedPanels();
        }

        /// <summary>
        /// Row commands need a selection; edit, copy and share take one panel, and edit, share and
        /// repopulate need the panel to be owned or shared read/write.
        /// </summary>
        private void UpdateToolStates()
        {
            // bWrite starts true only when something is selected, and it is ANDed with CanWrite
            // for every selected row, so one read-only row turns it off. With two rows selected,
            // one RW and one R, Open and Delete are on, Copy, Edit and Share are off because the
            // count is not 1, and Repopulate is off because of the R row. Delete needs only a
            // selection, and New and Refresh are never changed here, so they stay enabled.
            int iSelected = this.ugdPanelList.Selected.Rows.Count;
            bool bWrite = iSelected > 0;
            foreach (UltraGridRow row in this.ugdPanelList.Selected.Rows)
            {
                bWrite &= CanWrite(row);
            }
            this.utbmPanelList.Tools["Open"].SharedProps.Enabled = iSelected > 0;
            this.utbmPanelList.Tools["Delete"].SharedProps.Enabled = iSelected > 0;
            this.utbmPanelList.Tools["Copy"].SharedProps.Enabled = iSelected == 1;
            this.utbmPanelList.Tools["Edit"].SharedProps.Enabled = iSelected == 1 && bWrite;
            this.utbmPanelList.Tools["Share"].SharedProps.Enabled = iSelected == 1 && bWrite;
            this.utbmPanelList.Tools["Repopulate"].SharedProps.Enabled = bWrite;
            iCareUtilities.UpdateStatusBarRowCounts(this.ugdPanelList, this.ustsPanelList);
        }

        private static bool CanWrite(UltraGridRow row)
        {
            // A row is writable when its access is O or RW, or when its OWNER text equals the
            // user's DUZ, so an owned panel counts even without an access code. Anything else,
            // such as R or an empty value, is read-only.
            string strAccess = iCareUtilities.UGCToStr(row, "SHARE_ACCESS");
            return strAccess == "O" || strAccess == "RW"
                || iCareUtilities.UGCToStr(row, "OWNER") == iCareDocumentManager.Current.ConnectInfo.DUZ;
        }

        private void utbmPanelList_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "New":
                    iCareDocumentManager.DiCareMain.CreateNewPanel();
                    break;
                case "Open":
                    OpenSelectedPanels();
                    break;
                case "Edit":
                    EditSelectedPanel("");
                    break;
                case "Share":
                    EditSelectedPanel("Sharing");
                    break;
                case "Copy":
                    CopySelectedPanel();
                    break;
                case "Delete":
                    DeleteSelectedPanels();
                    break;
                case "Repopulate":
                    RepopulateSelectedPanels();
                    break;
                case "Refresh":
                    RefreshView();
                    break;
            }
        }

        private List<DataRow> SelectedPanelRows()
        {
            // The DataRows are gathered into a new list, so the commands loop over a fixed set
            // even if closing windows changes the grid's selection while they run.
            List<DataRow> lstRows = new List<DataRow>();
            foreach (UltraGridRow row in this.ugdPanelList.Selected.Rows)
            {
                lstRows.Add(((DataRowView)row.ListObject).Row);
            }
            return lstRows;
        }

        private void OpenSelectedPanels()
        {
            foreach (DataRow dr in SelectedPanelRows())
            {
                // Each selected panel is opened by its own OpenPanel call, with its owner and IEN
                // as numbers and its name and ID as text.
                iCareDocumentManager.DiCareMain.OpenPanel(iCareUtilities.RowToValInt(dr, "OWNER"), iCareUtilities.RowToValInt(dr, "PANEL_IEN"),
                    iCareUtilities.RowToValStr(dr, "PANEL_NAME"), iCareUtilities.RowToValStr(dr, "PANEL_ID"));
            }
        }

        /// <summary>
        /// True when the panel is open in this session; its own window then edits it.
        /// </summary>
        private bool ActivateIfOpen(DataRow dr)
        {
            DPanelView view = iCareDocumentManager.Current.GetPanelViewByPanelID(iCareUtilities.RowToValStr(dr, "PANEL_ID"));
            if (view == null)
            {
                return false;
            }
            MessageBox.Show(this, "Panel \"" + iCareUtilities.RowToValStr(dr, "PANEL_NAME") + "\" is open. Please change it from its panel window.",
                "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The open window is brought forward. The caller stops on a true result, so an open
            // panel is never edited from this list.
            view.Activate();
            return true;
        }

        /// <summary>
        /// Opens the panel definition on the given tab ("" or "Sharing") with the panel locked;
        /// the definition dialog releases the lock when it closes.
        /// </summary>
        private void EditSelectedPanel(string strTab)
        {
            List<DataRow> lstRows = SelectedPanelRows();
            // Nothing happens when no row or more than one row is selected; an open panel is
            // handled by ActivateIfOpen instead.
            if (lstRows.Count != 1 || ActivateIfOpen(lstRows[0]))
            {
                return;
            }
            DataRow dr = lstRows[0];
            string strOwner = iCareUtilities.RowToValStr(dr, "OWNER");
            string strIEN = iCareUtilities.RowToValStr(dr, "PANEL_IEN");
            // The lock is taken before the panel is loaded, and any result other than Success ends
            // the method here.
            if (iCareDocumentManager.Current.AttemptPanelLock(strOwner, strIEN, iCareUtilities.RowToValStr(dr, "PANEL_NAME"), false) != iCareDocumentManager.LockResultEnum.Success)
            {
                return;
            }
            PnlDocument panel;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                panel = new PnlDocument(int.Parse(strOwner), int.Parse(strIEN), true);
                panel.DocManager = iCareDocumentManager.Current;
            }
            catch
            {
                // If building the panel throws, including int.Parse failing on a non-numeric OWNER
                // or PANEL_IEN, the lock is released and the exception passes on. On success, the
                // lock stays held for the dialog.
                iCareDocumentManager.Current.AttemptPanelUnLock(strOwner, strIEN, iCareUtilities.RowToValStr(dr, "PANEL_NAME"));
                throw;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            DPanelDef dlg = new DPanelDef(panel, strTab, true);
            dlg.ShowDialog(this);
            // The list is reloaded however the dialog was closed.
            RefreshView();
        }

        /// <summary>
        /// A copy is a new panel of the user's with the definition and patients of the selected
        /// one and the first free name "Copy of ...".
        /// </summary>
        private void CopySelectedPanel()
        {
            List<DataRow> lstRows = SelectedPanelRows();
            if (lstRows.Count != 1)
            {
                return;
            }
            DataRow dr = lstRows[0];
            PnlDocument copy;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The source is read and cloned without taking its lock; only the clone is changed
                // below.
                PnlDocument source = new PnlDocument(iCareUtilities.RowToValInt(dr, "OWNER"), iCareUtilities.RowToValInt(dr, "PANEL_IEN"), true);
                copy = (PnlDocument)source.Clone();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            string strSource = iCareUtilities.RowToValStr(dr, "PANEL_NAME");
            string strName = "Copy of " + strSource;
            int iNumber = 0;
            // The first free name is found by trying suffixes in order: Copy of Tests, then Copy
            // of Tests (1), Copy of Tests (2) and so on.
            while (!iCareUtilities.UniquePanelName(strName))
            {
                iNumber++;
                strName = "Copy of " + strSource + " (" + iNumber + ")";
            }
            copy.DocManager = iCareDocumentManager.Current;
            // The copy becomes the current user's panel; Convert.ToInt32 throws if DUZ is not
            // numeric.
            copy.Owner = Convert.ToInt32(iCareDocumentManager.Current.ConnectInfo.DUZ);
            // An IEN of 0, no original IEN and an empty ID make the copy a panel not yet on the
            // server. The source's sharing is not carried over.
            copy.PanelIEN = 0;
            copy.OrigPanelIEN = 0;
            copy.PanelID = string.Empty;
            copy.PanelName = strName;
            copy.ShareList.Clear();
            copy.IsShareListDirty = false;
            copy.IsDefDirty = true;
            // A manual panel has no definition to populate from, so its patients are added to
            // the copy by hand; any other panel is populated from the copied definition.
            if (copy.SourceType == "M")
            {
                foreach (DataRow drPat in copy.PatientList.Rows)
                {
                    // Rows marked R keep their mark, and every other row is set to A.
                    if (iCareUtilities.RowToValStr(drPat, "HIDE_MANUAL") != "R") drPat["HIDE_MANUAL"] = "A";
                }
                // The patient list counts as changed only if those edits left pending changes in
                // the table; an empty patient list leaves it false.
                copy.IsPatListDirty = copy.PatientList.GetChanges() != null;
            }
            else
            {
                copy.NeedsPopulate = true;
            }
            DPanelDef dlg = new DPanelDef(copy, "");
            dlg.NewPanel = true;
            dlg.ShowDialog(this);
            RefreshView();
        }

        /// <summary>
        /// Deletes the selected panels the user owns and drops the shared ones from the user's
        /// list. A panel that other panels use as a filter, or that someone is editing, stays.
        /// </summary>
        private void DeleteSelectedPanels()
        {
            List<DataRow> lstRows = SelectedPanelRows();
            if (lstRows.Count == 0)
            {
                return;
            }
            string strNames = string.Empty;
            foreach (DataRow dr in lstRows)
            {
                strNames += "\n   " + iCareUtilities.RowToValStr(dr, "PANEL_NAME");
            }
            // The default button is No, so pressing Enter cancels.
            if (MessageBox.Show(this, "Delete the following panel(s)?\n" + strNames + "\n\nShared panels are removed from your panel list only.",
                "RPMS iCare - Delete Panels", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            // Ownership is decided by comparing OWNER with the user's DUZ as text.
            string strDUZ = iCareDocumentManager.Current.ConnectInfo.DUZ;
            foreach (DataRow dr in lstRows)
            {
                string strOwner = iCareUtilities.RowToValStr(dr, "OWNER");
                string strIEN = iCareUtilities.RowToValStr(dr, "PANEL_IEN");
                string strName = iCareUtilities.RowToValStr(dr, "PANEL_NAME");
                DPanelView view = iCareDocumentManager.Current.GetPanelViewByPanelID(iCareUtilities.RowToValStr(dr, "PANEL_ID"));
                if (view != null)
                {
                    view.Close();
                    // If the window is still registered after Close, for example because its
                    // closing was cancelled, the panel is left alone and the loop moves on.
                    if (iCareDocumentManager.Current.GetPanelViewByPanelID(iCareUtilities.RowToValStr(dr, "PANEL_ID")) != null)
                    {
                        continue;
                    }
                }
                if (strOwner == strDUZ)
                {
                    // An owned panel that other panels use as a filter is reported and kept. This
                    // check comes before the lock, so such a panel is never locked.
                    DataTable dtFilters = iCareDocumentManager.Current.RPMSDataTable("BQI GET FILTER PANELS^" + strOwner + "^" + strIEN, "FilteredBy");
                    if (dtFilters.Rows.Count > 0)
                    {
                        iCareUtilities.DisplayFilteredPanels(strOwner, strIEN, strName, this, "DELETE");
                        MessageBox.Show(this, "Panel \"" + strName + "\" was not deleted, because other panels use it as a filter.", "RPMS iCare");
                        continue;
                    }
                    if (iCareDocumentManager.Current.AttemptPanelLock(strOwner, strIEN, strName, false) != iCareDocumentManager.LockResultEnum.Success)
                    {
                        continue;
                    }
                    // The delete reply is not read. The lock is released right after the call, and
                    // a failed lock simply skips the panel.
                    iCareDocumentManager.Current.RPMSDataTable("BQI DELETE PANEL^" + strOwner + "^" + strIEN, "DelPanel");
                    iCareDocumentManager.Current.UnLockPanel(strOwner, strIEN);
                }
                else
                {
                    // For a panel owned by someone else, the call passes this user's DUZ with D,
                    // and no lock or filter check is made.
                    iCareDocumentManager.Current.RPMSDataTable("BQI UPDATE SHARE LIST BY PANEL^" + strOwner + "^" + strIEN + "^" + strDUZ + "^D", "DelPanel");
                }
                // The panel's entry in the main window's MRUList tool is removed by PANEL_ID for
                // owned and shared panels alike; panels skipped above keep their entry.
                ListTool tlMRU = (ListTool)iCareDocumentManager.DiCareMain.utbmDiCareMain.Tools["MRUList"];
                string strPanelID = iCareUtilities.RowToValStr(dr, "PANEL_ID");
                if (tlMRU.ListToolItems.Exists(strPanelID))
                {
                    tlMRU.ListToolItems.Remove(tlMRU.ListToolItems[strPanelID]);
                }
            }
            // One reload after the loop shows all the deletions and removals together.
            RefreshView();
        }

        /// <summary>
        /// Marks each selected panel as repopulating and queues its repopulation as a background
        /// job; an open panel is saved and closed first.
        /// </summary>
        private void RepopulateSelectedPanels()
        {
            List<DataRow> lstRows = SelectedPanelRows();
            if (lstRows.Count == 0)
            {
                return;
            }
            if (MessageBox.Show(this, "Repopulate the selected panel(s) in the background?", "RPMS iCare", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            foreach (DataRow dr in lstRows)
            {
                string strOwner = iCareUtilities.RowToValStr(dr, "OWNER");
                string strIEN = iCareUtilities.RowToValStr(dr, "PANEL_IEN");
                string strName = iCareUtilities.RowToValStr(dr, "PANEL_NAME");
                // Manual panels are skipped with a message, because there is no definition to
                // repopulate them from.
                if (iCareUtilities.RowToValStr(dr, "SOURCE_TYPE") == "M")
                {
                    MessageBox.Show(this, "Panel \"" + strName + "\" is a manual panel and is not repopulated.", "RPMS iCare");
                    continue;
                }
                DPanelView view = iCareDocumentManager.Current.GetPanelViewByPanelID(iCareUtilities.RowToValStr(dr, "PANEL_ID"));
                if (view != null)
                {
                    // Unsaved changes to the open panel's patient list or layouts are saved before
                    // its window is closed, so they are not lost.
                    if (view.Panel.IsPatListDirty || view.Panel.IsLayoutDirty || view.Panel.IsGPRALayoutDirty || view.Panel.IsRemindersLayoutDirty)
                    {
                        view.Panel.Save(true, false, false);
                    }
                    view.Close();
                }
                iCareUtilities.DisplayFilteredPanels(strOwner, strIEN, strName, this, "REPOP");
                // Status 2 is the value that the grid's AUTO_STATUS list shows as Repopulating.
                // The row is marked only when the server replies RESULT 1, and the grid then shows
                // the change without a reload.
                DataTable dtResult = iCareDocumentManager.Current.RPMSDataTable("BQI SET PANEL STATUS^" + strOwner + "^" + strIEN + "^2", "Result");
                if (dtResult.Rows.Count > 0 && iCareUtilities.RowToValInt(dtResult.Rows[0], "RESULT") == 1)
                {
                    dr["AUTO_STATUS"] = "2";
                }
                // The background population is queued for every non-manual panel, whatever the
                // status reply was. The result key joins the user's DUZ, the owner and the IEN, so
                // each user's job for each panel has its own key.
                iCareDocumentManager.Current.ConnectInfo.RPMSDataTableAsyncQue("BQI MANUAL POP^" + strOwner + "^" + strIEN + "^Y",
                    "BMX ASYNC RESULT-BACKGROUND PANEL POP-" + iCareDocumentManager.Current.ConnectInfo.DUZ + "-" + strOwner + "-" + strIEN);
            }
        }

        private void mdiPanelList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Panel List tab stays for the whole session; other code looks it up by its key.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
