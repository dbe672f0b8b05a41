/*
 * Hosts the main window: fixed tabs for the panel list, flags and community alerts, plus the panel
 * and patient windows opened from them, with the toolbar commands routed to them. The window is
 * built before sign-on, and m_DocManager stays null until InitializeForm runs, which is why
 * several entry points return early while it is null. After sign-on the order is InitializeForm,
 * then PostLoadInit, then RefreshView whenever tabs must be reloaded. Opening a panel takes a
 * lock, reads the patients on a BackgroundWorker over a separate connection, and builds the view
 * back on the UI thread. The recent-panel list is kept in a small text file per server and user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GalvoZa.BMXNet;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;

namespace GalvoZa.iCare
{
    /// <summary>
    /// The main window: an MDI container whose fixed tabs are the panel list ("PanelList"), the
    /// flags ("Flags") and the community alerts ("CommunityAlerts"); panel and patient windows
    /// open as further tabs. It is created before sign-on, so the constructor only builds
    /// controls; InitializeForm and PostLoadInit do the rest once the user is signed on.
    /// </summary>
    public partial class DiCareMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null until InitializeForm runs after sign-on; RefreshView, SaveMRUPanelList,
        /// ShowAboutBox and the closing handler check it before use.
        /// </summary>
        private iCareDocumentManager m_DocManager;
        private bool m_bIsFirstLoginForToday = false;
        /// <summary>
        /// How many entries of DToast.History have already been shown; CheckNewNotifications opens
        /// the window only when the history has grown past it.
        /// </summary>
        private int m_iNotificationsSeen = 0;
        /// <summary>
        /// Last active tab that had a key, which here means the fixed tabs keyed by AddFixedTab;
        /// ActivateOwnTab returns to it.
        /// </summary>
        private MdiTab m_tabLastOwn;

        /// <summary>
        /// Matches OpenSelectedWindowFromList so the window-list click can be queued with
        /// BeginInvoke.
        /// </summary>
        private delegate void delOpenWindowFromList(string strWindowKey);

        /// <summary>
        /// What a background panel load carries between the worker and the UI thread.
        /// </summary>
        private class PanelLoadArgs
        {
            /// <summary>
            /// Owner and IEN come from here for the RPC arguments and the unlock, and PanelName for
            /// the status and error texts.
            /// </summary>
            public PnlDocument Panel;
            /// <summary>
            /// Connection opened only for this load; the worker closes it whether the load succeeds
            /// or fails.
            /// </summary>
            public BMXNetConnectInfo Connection;
            /// <summary>
            /// True when the lock came back AllowReadOnly; a failed load then skips the unlock,
            /// because this window holds no lock.
            /// </summary>
            public bool ReadOnly;
            public DataTable Patients;
            /// <summary>
            /// The worker stores its failure here rather than throwing, so the completion handler
            /// still has the panel and can release the lock.
            /// </summary>
            public Exception Error;
        }

        public DiCareMain()
        {
            // Builds only the controls; no server calls are made until InitializeForm.
            InitializeComponent();
        }

        public bool IsFirstLoginForToday
        {
            get { return m_bIsFirstLoginForToday; }
            // Set from outside before PostLoadInit, which shows the community alerts dialog when
            // it is true.
            set { m_bIsFirstLoginForToday = value; }
        }

        private mdiPanelList PanelListForm
        {
            get
            {
                // Returns null before InitializeForm has added the fixed tabs, so callers check
                // for null.
                MdiTab tab = this.ultraMDIDiCareMain.TabFromKey("PanelList");
                return tab == null ? null : (mdiPanelList)tab.Form;
            }
        }

        /// <summary>
        /// Called once after sign-on: sets the title, puts the main window in the window lists,
        /// opens the three fixed tabs and loads the panel list, flags and recent panels.
        /// </summary>
        public void InitializeForm(iCareDocumentManager docMgr, object oReserved)
        {
            // Must be set first, since UpdateTitle and every later call read the connection
            // details from it.
            m_DocManager = docMgr;
            UpdateTitle();
            m_DocManager.AddDiCareMaintoOpenList();

            // The panel list tab must exist before LoadMRUPanelList and RefreshView, which look it
            // up by its "PanelList" key.
            AddFixedTab(new mdiPanelList(), "PanelList", "Panel List");
            AddFixedTab(new mdiAlerts(), "Flags", "Flags");
            AddFixedTab(new mdiCommunityAlerts(), "CommunityAlerts", "Community Alerts");

            LoadMRUPanelList();
            // Reloads only the panel list and flags; community alerts are not refreshed here, and
            // the start-up view is applied later in PostLoadInit.
            RefreshView(true, true, false, false);
        }

        private void AddFixedTab(Form frm, string strKey, string strCaption)
        {
            frm.Text = strCaption;
            frm.MdiParent = this;
            // Attached before Show so the user cannot close a fixed tab even right after it
            // appears.
            frm.FormClosing += new FormClosingEventHandler(this.FixedTab_FormClosing);
            frm.Show();
            MdiTab tab = this.ultraMDIDiCareMain.TabFromForm(frm);
            // The key is what TabFromKey, ActivateTab and OnMdiChildActivate use to find and track
            // the fixed tabs.
            tab.Key = strKey;
        }

        /// <summary>
        /// Only UserClosing is cancelled, so the tabs still close when the main form or the
        /// application closes.
        /// </summary>
        private void FixedTab_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The fixed tabs stay for the whole session; other windows look them up by key.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void UpdateTitle()
        {
            // Gives titles such as "WindowText - UserName", with " - DivisionName" added only when
            // a division is set.
            string strTitle = m_DocManager.WindowText + " - " + m_DocManager.ConnectInfo.UserName;
            if (m_DocManager.ConnectInfo.DivisionName != null)
            {
                strTitle = strTitle + " - " + m_DocManager.ConnectInfo.DivisionName;
            }
            this.Text = strTitle;
        }

        /// <summary>
        /// Runs after the window is shown: opens the panel made at first sign-on, or else the
        /// start-up view; on the first sign-on of the day it shows the community alerts; then it
        /// starts the at-login repopulations and checks for unseen notifications.
        /// </summary>
        public void PostLoadInit()
        {
            // Read before it is cleared, so the first panel is opened only once per sign-on.
            string strFirstPanel = m_DocManager.FirstPanel;
            // Runs before any panel is opened, so only panels already open at this moment are
            // skipped by its open-view check.
            AutoPopulateatLogin();
            if (strFirstPanel != string.Empty)
            {
                m_DocManager.FirstPanel = string.Empty;
                // Passing false keeps a "V" start-up view from opening its own panel as well as
                // the first panel.
                ApplyStartupView(false);
                // FirstPanel holds owner and IEN as caret pieces, for example "123^45" gives owner
                // 123 and panel IEN 45.
                OpenPanel(int.Parse(BMXNetLib.Piece(strFirstPanel, "^", 1)), int.Parse(BMXNetLib.Piece(strFirstPanel, "^", 2)), string.Empty, string.Empty);
            }
            else
            {
                ApplyStartupView(true);
            }
            if (IsFirstLoginForToday)
            {
                DCommAlerts dlgCommAlerts = new DCommAlerts();
                dlgCommAlerts.Show(this);
            }
            // Opens the notifications window if toasts arrived before this point that have not
            // been shown.
            CheckNewNotifications();
        }

        /// <summary>
        /// Reloads the chosen tabs. Resetting the start-up screen (after a new sign-on) also
        /// renews the title and the recent-panel list for the user now signed on.
        /// </summary>
        public void RefreshView(bool bRefreshPanelList, bool bRefreshFlagList, bool bResetStartupScreen, bool bRefreshCommunityAlerts)
        {
            // Calls made before sign-on do nothing, because the tabs and the connection do not
            // exist yet.
            if (m_DocManager == null)
            {
                return;
            }
            if (bRefreshPanelList && PanelListForm != null)
            {
                PanelListForm.RefreshView();
            }
            // Each tab is looked up again by key, so a missing tab is skipped rather than cast.
            MdiTab tabFlags = this.ultraMDIDiCareMain.TabFromKey("Flags");
            if (bRefreshFlagList && tabFlags != null)
            {
                ((mdiAlerts)tabFlags.Form).RefreshView();
            }
            MdiTab tabCommAlerts = this.ultraMDIDiCareMain.TabFromKey("CommunityAlerts");
            if (bRefreshCommunityAlerts && tabCommAlerts != null)
            {
                ((mdiCommunityAlerts)tabCommAlerts.Form).RefreshView();
            }
            if (bResetStartupScreen)
            {
                UpdateTitle();
                LoadMRUPanelList();
                // Counts toasts already in the history as seen, so a new sign-on does not reopen
                // the notifications window for old toasts.
                m_iNotificationsSeen = DToast.History.Count;
                ApplyStartupView(true);
            }
        }

        /// <summary>
        /// Brings forward the tab of the user's start-up view (BQI GET USER PREFS DEFAULT_VIEW:
        /// P panel list, F flags, C community alerts, V a panel, S/O panel list beside flags or
        /// community alerts) and, when asked, opens the start-up panel.
        /// </summary>
        private void ApplyStartupView(bool bOpenStartupPanel)
        {
            // The preferences arrive as a table; only the first row is read, and dr is null when
            // the table is empty.
            DataTable dtPrefs = m_DocManager.RPMSDataTable("BQI GET USER PREFS", "tmp_UserPrefs");
            DataRow dr = dtPrefs.Rows.Count > 0 ? dtPrefs.Rows[0] : null;
            string strView = iCareUtilities.RowToValStr(dr, "DEFAULT_VIEW");
            // Tabs activated later end up in front, so "O" shows the panel list with community
            // alerts behind it, and the default branch, which also covers "S", shows the panel
            // list with flags behind it.
            switch (strView)
            {
                case "F":
                    ActivateTab("Flags");
                    break;
                case "C":
                    ActivateTab("CommunityAlerts");
                    break;
                case "O":
                    ActivateTab("CommunityAlerts");
                    ActivateTab("PanelList");
                    break;
                case "V":
                    ActivateTab("PanelList");
                    // A panel is opened only when the caller allows it and the preference holds a
                    // positive panel IEN.
                    if (bOpenStartupPanel && iCareUtilities.RowToValInt(dr, "PANEL_IEN") > 0)
                    {
                        OpenPanel(iCareUtilities.RowToValInt(dr, "OWNER"), iCareUtilities.RowToValInt(dr, "PANEL_IEN"), string.Empty,
                            iCareUtilities.RowToValStr(dr, "PANEL_ID"));
                    }
                    break;
                case "P":
                    ActivateTab("PanelList");
                    break;
                default:
                    ActivateTab("Flags");
                    ActivateTab("PanelList");
                    break;
            }
        }

        private void ActivateTab(string strKey)
        {
            MdiTab tab = this.ultraMDIDiCareMain.TabFromKey(strKey);
            if (tab != null)
            {
                // An unknown key is ignored, so a view code that names a missing tab only leaves
                // the current tab in front.
                tab.Activate();
            }
        }

        /// <summary>
        /// Window > iCare Main: brings forward the main window's own tab that was last in front
        /// (the panel list when none was yet), over the panel and patient tabs.
        /// </summary>
        public void ActivateOwnTab()
        {
            (m_tabLastOwn ?? this.ultraMDIDiCareMain.TabFromKey("PanelList")).Activate();
        }

        /// <summary>
        /// Runs for every MDI child activation, including panel and patient windows; only tabs with
        /// a key update m_tabLastOwn.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
            MdiTab tab = this.ultraMDIDiCareMain.ActiveTab;
            if (tab != null && !string.IsNullOrEmpty(tab.Key)) m_tabLastOwn = tab;
        }

        #region Panels

        /// <summary>
        /// Opens a panel in a DPanelView, or brings its open view forward. The panel is locked
        /// (read-only when someone else edits it and the user agrees), its definition is read,
        /// and its patients load in the background on a connection of their own.
        /// </summary>
        public void OpenPanel(int iOwner, int iPanelIEN, string strPanelName, string strPanelID)
        {
            // The listed row fills in the name and ID when the caller passes empty strings; with
            // no listed row these may stay empty.
            DataRow drListed = FindListedPanel(iOwner, iPanelIEN);
            if (strPanelName == string.Empty) strPanelName = iCareUtilities.RowToValStr(drListed, "PANEL_NAME");
            if (strPanelID == string.Empty) strPanelID = iCareUtilities.RowToValStr(drListed, "PANEL_ID");
            // Without a panel ID no open view can be found, so the code goes on to lock and load
            // the panel.
            DPanelView view = (strPanelID == string.Empty) ? null : m_DocManager.GetPanelViewByPanelID(strPanelID);
            if (view != null)
            {
                if (view.WindowState == FormWindowState.Minimized) view.WindowState = FormWindowState.Normal;
                view.Activate();
                return;
            }

            // Fail ends the call; Success means this window now holds the lock; AllowReadOnly
            // opens the panel without one.
            iCareDocumentManager.LockResultEnum lockResult = m_DocManager.AttemptPanelLock(iOwner.ToString(), iPanelIEN.ToString(), strPanelName, true);
            if (lockResult == iCareDocumentManager.LockResultEnum.Fail)
            {
                return;
            }
            // Stays false on every path that returns or throws before the worker starts, which
            // lets the finally block release the lock.
            bool bStarted = false;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                PnlDocument panel = new PnlDocument(iOwner, iPanelIEN, false);
                panel.DocManager = m_DocManager;
                BMXNetConnectInfo ci = m_DocManager.AttemptNewConnection(false, this);
                // Returning here still runs the finally block, so a lock taken above is released.
                if (ci == null)
                {
                    return;
                }
                PanelLoadArgs args = new PanelLoadArgs();
                args.Panel = panel;
                args.Connection = ci;
                // Only AllowReadOnly marks the load read-only; a Success lock stays held until the
                // view or a failed load gives it up.
                args.ReadOnly = lockResult == iCareDocumentManager.LockResultEnum.AllowReadOnly;
                BackgroundWorker bw = new BackgroundWorker();
                bw.WorkerReportsProgress = true;
                bw.DoWork += new DoWorkEventHandler(this.bwPanelLoad_DoWork);
                bw.ProgressChanged += new ProgressChangedEventHandler(this.bwPanelLoad_ProgressChanged);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwPanelLoad_RunWorkerCompleted);
                SetStatus("Loading panel " + panel.PanelName + "...");
                // From here the worker owns the connection, and the completion handlers are
                // responsible for the lock.
                bw.RunWorkerAsync(args);
                bStarted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Panel \"" + strPanelName + "\" could not be opened.\n\n" + ex.Message,
                    "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // Releases the lock only when this call took it and the load never started;
                // read-only opens have nothing to release.
                if (!bStarted && lockResult == iCareDocumentManager.LockResultEnum.Success)
                {
                    m_DocManager.UnLockPanel(iOwner.ToString(), iPanelIEN.ToString());
                }
            }
        }

        private DataRow FindListedPanel(int iOwner, int iPanelIEN)
        {
            if (PanelListForm == null) return null;
            // The panel rows are taken from the view's underlying Table, so every row is searched,
            // not only those the grid filter shows.
            DataView dvPanels = PanelListForm.ugdPanelList.DataSource as DataView;
            if (dvPanels == null) return null;
            foreach (DataRow dr in dvPanels.Table.Rows)
            {
                if (iCareUtilities.RowToValInt(dr, "OWNER") == iOwner && iCareUtilities.RowToValInt(dr, "PANEL_IEN") == iPanelIEN)
                {
                    return dr;
                }
            }
            return null;
        }

        /// <summary>
        /// Worker thread: the panel's DFNs, then its patient rows in batches (a fiftieth of the
        /// DFNs, 5 to 100 a call). The extra connection is closed and given back at the end.
        /// </summary>
        private void bwPanelLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // BackgroundWorker runs this off the UI thread, so it touches no controls; progress
            // goes through ReportProgress.
            BackgroundWorker bw = (BackgroundWorker)sender;
            PanelLoadArgs args = (PanelLoadArgs)e.Argument;
            BMXNetConnectInfo ci = args.Connection;
            try
            {
                string strPanel = args.Panel.Owner.ToString() + "^" + args.Panel.PanelIEN.ToString();
                string strRPC = "BQI GET PATIENT LIST BY DFN^" + strPanel;
                // When the DFN list is empty the loop below is skipped, and the whole patient list
                // is fetched in one call with no DFN argument.
                DataTable dtDFNs = m_DocManager.RPMSDataTable("BQI GET DFN LIST BY PANEL^" + strPanel, "DFN List", ci);
                DataTable dtPatients = null;
                if (dtDFNs.Rows.Count == 0)
                {
                    dtPatients = m_DocManager.RPMSDataTable(strRPC, "PatientList", ci);
                }
                // The batch is a fiftieth of the DFNs kept between 5 and 100: 100 DFNs give 2,
                // raised to 5 (20 calls); 1000 give 20 (50 calls); 10000 give 200, cut to 100 (100
                // calls).
                int iBatch = Math.Min(100, Math.Max(5, dtDFNs.Rows.Count / 50));
                for (int i = 0; i < dtDFNs.Rows.Count; i += iBatch)
                {
                    List<string> lstDFNs = new List<string>();
                    for (int j = i; j < Math.Min(i + iBatch, dtDFNs.Rows.Count); j++)
                    {
                        lstDFNs.Add(iCareUtilities.RowToValStr(dtDFNs.Rows[j], "DFN"));
                    }
                    // The batch's DFNs follow a caret after the panel pieces and are joined with
                    // the character of code 28.
                    DataTable dtBatch = m_DocManager.RPMSDataTable(strRPC + "^" + string.Join(((char)28).ToString(), lstDFNs.ToArray()), "PatientList", ci);
                    // The first batch's table becomes the result, so later batches are imported
                    // into a table that already has the server's columns.
                    if (dtPatients == null)
                    {
                        dtPatients = dtBatch;
                    }
                    else
                    {
                        foreach (DataRow dr in dtBatch.Rows)
                        {
                            dtPatients.ImportRow(dr);
                        }
                    }
                    // Percent of DFNs done: with 1000 DFNs and batches of 20, the first call
                    // reports 20 * 100 / 1000 = 2; args goes along so the handler can name the
                    // panel.
                    bw.ReportProgress((Math.Min(i + iBatch, dtDFNs.Rows.Count) * 100) / dtDFNs.Rows.Count, args);
                }
                dtPatients.TableName = "PatientList";
                // The primary key on DFN lets the patient list be searched by DFN; a DFN returned
                // twice would make this line throw, and the error is kept in args.Error.
                dtPatients.PrimaryKey = new DataColumn[] { dtPatients.Columns["DFN"] };
                // Marks imported rows unchanged, so the table starts with no pending edits.
                dtPatients.AcceptChanges();
                args.Patients = dtPatients;
            }
            catch (Exception ex)
            {
                args.Error = ex;
            }
            finally
            {
                if (ci != null && ci.Connected)
                {
                    // Closes only this load's connection, never the main one in
                    // m_DocManager.ConnectInfo.
                    ci.CloseConnection();
                }
                // Gives back the slot counted for the extra connection; the check keeps the count
                // from going below zero.
                if (m_DocManager.CurrentConnectionCount > 0)
                {
                    m_DocManager.CurrentConnectionCount = m_DocManager.CurrentConnectionCount - 1;
                }
            }
            // Set outside the try so the completion handler always gets args, with either Patients
            // or Error filled.
            e.Result = args;
        }

        private void bwPanelLoad_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PanelLoadArgs args = (PanelLoadArgs)e.UserState;
            // Runs on the UI thread, so the status bar can be updated directly.
            SetStatus("Loading panel " + args.Panel.PanelName + "... (" + e.ProgressPercentage.ToString() + "%)");
        }

        /// <summary>
        /// UI thread: hands the loaded patients to a new DPanelView (which registers itself),
        /// initializes it and shows it. A failed load releases the lock again.
        /// </summary>
        private void bwPanelLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the progress text whatever the outcome.
            SetStatus(string.Empty);
            ((BackgroundWorker)sender).Dispose();
            // DoWork catches its own errors, so only exceptions from outside its try block reach
            // e.Error.
            if (e.Error != null)
            {
                iCareDocumentManager.HandleUnhandledException(e.Error);
                return;
            }
            PanelLoadArgs args = (PanelLoadArgs)e.Result;
            if (args.Error != null)
            {
                if (!args.ReadOnly)
                {
                    m_DocManager.UnLockPanel(args.Panel.Owner.ToString(), args.Panel.PanelIEN.ToString());
                }
                MessageBox.Show(this, "Panel \"" + args.Panel.PanelName + "\" could not be opened.\n\n" + args.Error.Message,
                    "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DPanelView view = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                args.Panel.PatientList = args.Patients;
                // The view is created before InitializeForm, so if a later step throws, the catch
                // block has a view to unregister and dispose.
                view = new DPanelView(m_DocManager, args.Panel, false);
                if (args.ReadOnly)
                {
                    // The read-only level is set both before and after InitializeForm, so the view
                    // is read-only whether or not InitializeForm changes it.
                    view.ShareAccessLevel = "R";
                }
                view.InitializeForm();
                if (args.ReadOnly)
                {
                    view.ShareAccessLevel = "R";
                }
                // Show before Activate so the new panel tab comes to the front.
                view.Show();
                view.Activate();
            }
            catch (Exception ex)
            {
                // A view that failed to build is taken out of the window lists again; the lock
                // goes with it unless the panel was opened read-only.
                if (view != null)
                {
                    m_DocManager.UnregisterDPanelView(args.Panel.PanelID);
                    view.Dispose();
                }
                else if (!args.ReadOnly)
                {
                    m_DocManager.UnLockPanel(args.Panel.Owner.ToString(), args.Panel.PanelIEN.ToString());
                }
                MessageBox.Show(this, "Panel \"" + args.Panel.PanelName + "\" could not be opened.\n\n" + ex.Message,
                    "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void SetStatus(string strText)
        {
            // Writes to the single spring-sized panel created with the key "Status" in
            // InitializeComponent.
            this.ustsDiCareMain.Panels["Status"].Text = strText;
        }

        /// <summary>
        /// Lets the user define a new panel; a saved panel is listed and, unless it repopulates
        /// in the background, opened.
        /// </summary>
        public void CreateNewPanel()
        {
            DPanelDef dlg = new DPanelDef();
            DialogResult result = dlg.ShowDialog(this);
            // The list is refreshed even when the dialog is cancelled, so it always matches the
            // server.
            RefreshView(true, false, false, false);
            // A panel that repopulates in the background on exit, or that got no IEN, is listed
            // but not opened.
            if (result == DialogResult.OK && !dlg.AsyncRepopOnExit && dlg.Panel.PanelIEN > 0)
            {
                OpenPanel(dlg.Panel.Owner, dlg.Panel.PanelIEN, dlg.Panel.PanelName, dlg.Panel.PanelID);
            }
        }

        /// <summary>
        /// Repopulates, as background jobs, the user's panels set to repopulate at login
        /// (AUTOPOPULATE_FLAG "A") that are not open and not already repopulating.
        /// </summary>
        public void AutoPopulateatLogin()
        {
            // Returns without work when the panel list tab or its data view is missing.
            DataView dvPanels = PanelListForm == null ? null : PanelListForm.ugdPanelList.DataSource as DataView;
            if (dvPanels == null)
            {
                return;
            }
            string strDUZ = m_DocManager.ConnectInfo.DUZ;
            foreach (DataRow dr in dvPanels.Table.Rows)
            {
                string strOwner = iCareUtilities.RowToValStr(dr, "OWNER");
                string strIEN = iCareUtilities.RowToValStr(dr, "PANEL_IEN");
                // Skips panels not flagged "A", panels whose AUTO_STATUS is already "2", panels
                // shared with the user without "RW" access, and panels open in a view.
                if (iCareUtilities.RowToValStr(dr, "AUTOPOPULATE_FLAG") != "A" || iCareUtilities.RowToValStr(dr, "AUTO_STATUS") == "2"
                    || (strOwner != strDUZ && iCareUtilities.RowToValStr(dr, "SHARE_ACCESS") != "RW")
                    || m_DocManager.GetPanelViewByPanelID(iCareUtilities.RowToValStr(dr, "PANEL_ID")) != null)
                {
                    continue;
                }
                // Marks the panel as repopulating on the server first; a RESULT of 1 is copied
                // into the local row so the list shows it.
                DataTable dtResult = m_DocManager.RPMSDataTable("BQI SET PANEL STATUS^" + strOwner + "^" + strIEN + "^2", "Result");
                if (dtResult.Rows.Count > 0 && iCareUtilities.RowToValInt(dtResult.Rows[0], "RESULT") == 1)
                {
                    dr["AUTO_STATUS"] = "2";
                }
                // The repopulation is queued even when the status call did not return 1; the queue
                // name holds the user, owner and panel IEN.
                m_DocManager.ConnectInfo.RPMSDataTableAsyncQue("BQI MANUAL POP^" + strOwner + "^" + strIEN + "^Y",
                    "BMX ASYNC RESULT-BACKGROUND PANEL POP-" + strDUZ + "-" + strOwner + "-" + strIEN);
            }
        }

        private string MRUFileName()
        {
            BMXNetConnectInfo ci = m_DocManager.ConnectInfo;
            // One file per server address, port and user DUZ, so different servers or users on the
            // same computer keep separate lists.
            string strName = "MRUPanels-" + ci.MServerAddress + "-" + ci.MServerPort.ToString() + "-" + ci.DUZ + ".txt";
            // Characters not allowed in file names, such as ':' in an address, become '_' so
            // Path.Combine receives a valid name.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                strName = strName.Replace(c, '_');
            }
            return Path.Combine(Application.LocalUserAppDataPath, strName);
        }

        /// <summary>
        /// Keeps the recent-panel list of this user and server on this computer.
        /// </summary>
        public void SaveMRUPanelList()
        {
            // Before sign-on there is no server or user to name the file, so nothing is saved.
            if (m_DocManager == null)
            {
                return;
            }
            ListTool tlMRU = (ListTool)this.utbmDiCareMain.Tools["MRUList"];
            List<string> lstLines = new List<string>();
            foreach (ListToolItem item in tlMRU.ListToolItems)
            {
                // Each line is "PanelID<tab>Name"; the "&&" that LoadMRUPanelList doubles for menu
                // display is turned back into one "&".
                lstLines.Add(item.Key + "\t" + item.Text.Replace("&&", "&"));
            }
            try
            {
                // Write failures are only logged, so closing or exiting still goes on.
                File.WriteAllLines(MRUFileName(), lstLines.ToArray());
            }
            catch (IOException ex)
            {
                iCareUtilities.UpdateDebugLogText("SaveMRUPanelList: " + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                iCareUtilities.UpdateDebugLogText("SaveMRUPanelList: " + ex.Message);
            }
        }

        private void LoadMRUPanelList()
        {
            ListTool tlMRU = (ListTool)this.utbmDiCareMain.Tools["MRUList"];
            // Cleared first, so after a new sign-on only the new user's entries show, and a
            // missing file leaves the list empty.
            tlMRU.ListToolItems.Clear();
            string strFile = MRUFileName();
            if (!File.Exists(strFile))
            {
                return;
            }
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                int iTab = strLine.IndexOf('\t');
                // Skips lines with no tab or with the tab in the first position, IDs already
                // listed, and anything after the fifth entry.
                if (iTab > 0 && !tlMRU.ListToolItems.Exists(strLine.Substring(0, iTab)) && tlMRU.ListToolItems.Count < 5)
                {
                    // A single "&" would show as a menu mnemonic, so each one is doubled to
                    // display as text.
                    tlMRU.ListToolItems.Add(strLine.Substring(0, iTab), strLine.Substring(iTab + 1).Replace("&", "&&"));
                }
            }
        }

        private void OpenMRUPanel(string strPanelID)
        {
            // The entry's key is a panel ID, which is looked up in the current panel list to get
            // the owner and IEN.
            DataView dvPanels = PanelListForm == null ? null : PanelListForm.ugdPanelList.DataSource as DataView;
            if (dvPanels != null)
            {
                foreach (DataRow dr in dvPanels.Table.Rows)
                {
                    if (iCareUtilities.RowToValStr(dr, "PANEL_ID") == strPanelID)
                    {
                        OpenPanel(iCareUtilities.RowToValInt(dr, "OWNER"), iCareUtilities.RowToValInt(dr, "PANEL_IEN"),
                            iCareUtilities.RowToValStr(dr, "PANEL_NAME"), strPanelID);
                        return;
                    }
                }
            }
            // The panel is no longer listed, for example after being deleted or unshared, so its
            // stale entry is removed.
            MessageBox.Show(this, "This panel is no longer in your panel list.", "RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ListTool tlMRU = (ListTool)this.utbmDiCareMain.Tools["MRUList"];
            if (tlMRU.ListToolItems.Exists(strPanelID))
            {
                tlMRU.ListToolItems.Remove(tlMRU.ListToolItems[strPanelID]);
            }
        }

        #endregion

        #region Patients

        public void OpenPatient(int iDFN)
        {
            OpenPatient(iDFN, string.Empty, string.Empty, string.Empty);
        }

        public void OpenPatient(int iDFN, string strTab)
        {
            OpenPatient(iDFN, strTab, string.Empty, string.Empty);
        }

        /// <summary>
        /// Opens the patient's record on the given tab (the user's preferred tab when none is
        /// given), or brings the open record forward on that tab. At most ten records are open.
        /// </summary>
        public void OpenPatient(int iDFN, string strTab, string strTabParam, string strSubTab)
        {
            // An open record is reused: the requested tab is selected, and the window is restored
            // and brought forward.
            DPatientView view = m_DocManager.GetPatientViewByDFN(iDFN);
            if (view != null)
            {
                if (strTab != string.Empty)
                {
                    // The tab key is used as given; Tabs[strTab] must name an existing tab.
                    view.utcPatientView.Tabs[strTab].Selected = true;
                }
                if (view.WindowState == FormWindowState.Minimized) view.WindowState = FormWindowState.Normal;
                view.Show();
                view.BringToFront();
                view.Activate();
                return;
            }
            // The limit counts the views in Patient_views, so a record already open never reaches
            // this check.
            if (m_DocManager.Patient_views.Count >= 10)
            {
                MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\nPlease close some of the open records before opening a new one.");
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                PtDocument patient = new PtDocument(iDFN);
                // Loading runs on the UI thread under the wait cursor; the finally block restores
                // the cursor even if Load or the view throws.
                patient.Load(iDFN);
                // The view constructor is chosen by what was given: no tab, a tab alone, or a tab
                // with a parameter or sub-tab.
                if (strTab == string.Empty)
                {
                    view = new DPatientView(m_DocManager, patient, false);
                }
                else if (strTabParam == string.Empty && strSubTab == string.Empty)
                {
                    view = new DPatientView(m_DocManager, patient, strTab, false);
                }
                else
                {
                    view = new DPatientView(m_DocManager, patient, strTab, false, strTabParam, strSubTab);
                }
                view.InitializeForm();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Finds patients anywhere on the server (not only in a panel) and opens those chosen.
        /// </summary>
        public void QuickSearch(string strSearch, Form frmCaller)
        {
            DSelectPatient dlg = new DSelectPatient(strSearch, 5);
            // The dialog is owned by the caller only while that form is visible, otherwise by the
            // main window, so it never has a hidden owner.
            dlg.Show(frmCaller != null && frmCaller.Visible ? frmCaller : this);
        }

        #endregion

        #region Commands

        public void OpenUserPreferences()
        {
            DUserAppPrefs dlg = new DUserAppPrefs();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Panel list, flags and community alerts are reloaded after the preferences are
                // saved, since they may affect what those tabs show.
                RefreshView(true, true, false, true);
            }
        }

        public void ShowAboutBox()
        {
            // The server, user and division lines are added only after sign-on, when m_DocManager
            // exists.
            string strText = Application.ProductName + "\nVersion " + Application.ProductVersion;
            if (m_DocManager != null)
            {
                BMXNetConnectInfo ci = m_DocManager.ConnectInfo;
                strText += "\n\nServer: " + ci.MServerAddress + ":" + ci.MServerPort.ToString() + " (" + ci.MServerNameSpace + ")"
                    + "\nUser: " + ci.UserName + "\nDivision: " + ci.DivisionName;
            }
            MessageBox.Show(this, strText, "About RPMS iCare", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void OpenSelectedWindowFromList(string strWindowKey)
        {
            m_DocManager.OpenFromWindowList(strWindowKey);
        }

        /// <summary>
        /// Opens the notifications window when notifications arrived that it has not shown yet.
        /// </summary>
        public void CheckNewNotifications()
        {
            // Compares the current history size with the count recorded when the window was last
            // shown or at the last sign-on reset.
            if (DToast.History.Count > m_iNotificationsSeen)
            {
                ShowNotifications();
            }
        }

        public void ShowNotifications()
        {
            // Recorded before the window opens, so a later CheckNewNotifications reacts only to
            // toasts that arrive after this.
            m_iNotificationsSeen = DToast.History.Count;
            // Only one notifications window is kept; an open one is brought forward instead of
            // opening a second.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is DNotifications)
                {
                    frm.Activate();
                    return;
                }
            }
            DNotifications dlg = new DNotifications();
            dlg.Show(this);
        }

        /// <summary>
        /// Shows the commands the user's security keys allow: user access needs the package
        /// manager key, taxonomy maintenance the taxonomy editor or manager key; Reset User is for
        /// development only.
        /// </summary>
        public void RefreshAvailableMenuItemsBasedonUserAccess()
        {
            bool bManager = iCareUtilities.CurrentUserHasPackageManagerKey();
            // The package manager key also grants taxonomy maintenance.
            bool bTaxEditor = bManager || iCareUtilities.CurrentUserHasTaxonomyEditorKey();
            SetToolAccess("User Access", bManager);
            SetToolAccess("Taxonomy Maintenance", bTaxEditor);
            // Reset User is offered only when the app mode is InDevelopment; InitializeComponent
            // hides it at start.
            SetToolAccess("Reset User", iCareDocumentManager.Current.AppMode == iCareDocumentManager.AppModeEnum.InDevelopment);
        }

        /// <summary>
        /// Setting both Visible and Enabled keeps a hidden command from being run through its
        /// shortcut.
        /// </summary>
        private void SetToolAccess(string strTool, bool bAllowed)
        {
            this.utbmDiCareMain.Tools[strTool].SharedProps.Visible = bAllowed;
            this.utbmDiCareMain.Tools[strTool].SharedProps.Enabled = bAllowed;
        }

        private void utbmDiCareMain_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "New Panel":
                    CreateNewPanel();
                    break;
                case "Quick Patient Search":
                    QuickSearch(string.Empty, this);
                    break;
                case "btnPatientSearchGo":
                    {
                        // The search text comes from the toolbar text box; an empty box shows a
                        // prompt instead of opening the search.
                        string strSearch = ((TextBoxTool)this.utbmDiCareMain.Tools["txtPatientSearch"]).Text;
                        if (strSearch != string.Empty)
                        {
                            QuickSearch(strSearch, this);
                        }
                        else
                        {
                            MessageBox.Show(this, "Please enter a patient name, HRN or other identifier to search for.", "RPMS iCare");
                        }
                        break;
                    }
                case "MRUList":
                    // MRU items are keyed by panel ID, as LoadMRUPanelList adds them.
                    OpenMRUPanel(((ListTool)e.Tool).SelectedItem.Key);
                    break;
                case "OpenWindowList":
                    // Repaints before the window switch, which BeginInvoke queues to run after
                    // this click handler returns.
                    this.Update();
                    string strKey = ((ListTool)e.Tool).SelectedItem.Key;
                    this.BeginInvoke(new delOpenWindowFromList(this.OpenSelectedWindowFromList), new object[] { strKey });
                    break;
                case "RPMS Server":
                    m_DocManager.mnuRPMSServer_Click();
                    break;
                case "RPMS Login":
                    m_DocManager.mnuRPMSLogin_Click();
                    break;
                case "Change Division":
                    m_DocManager.ChangeDivision(this);
                    break;
                case "Reset User":
                    // Asks for confirmation first; after the reset, the panel list, flags and
                    // community alerts are reloaded.
                    if (MessageBox.Show(this, "Reset your iCare preferences and sign-on history?", "RPMS iCare", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        m_DocManager.ResetUser();
                        RefreshView(true, true, false, true);
                    }
                    break;
                case "Exit":
                    // Saved before ExitApp, so the recent-panel list is written while the
                    // connection details that name the file are still available.
                    SaveMRUPanelList();
                    m_DocManager.ExitApp();
                    break;
                case "User Preferences...":
                    OpenUserPreferences();
                    break;
                case "User Access":
                    {
                        DUserRoles dlg = new DUserRoles();
                        dlg.ShowDialog(this);
                        break;
                    }
                case "Taxonomy Maintenance":
                    {
                        DTaxonomyMaint dlg = new DTaxonomyMaint();
                        dlg.ShowDialog(this);
                        break;
                    }
                case "Community Alerts":
                    {
                        DCommAlerts dlg = new DCommAlerts();
                        dlg.Show(this);
                        break;
                    }
                case "Background Jobs":
                    {
                        DBackProcProperties dlg = new DBackProcProperties();
                        dlg.ShowDialog(this);
                        break;
                    }
                case "Notifications":
                    ShowNotifications();
                    break;
                case "iCare Help":
                    Help.ShowHelp(this, this.helpProviderDiCareMain.HelpNamespace);
                    break;
                case "About iCare":
                    ShowAboutBox();
                    break;
            }
        }

        private void DiCareMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, this.helpProviderDiCareMain.HelpNamespace);
            // Marking the event handled keeps it from being passed on for further handling.
            hlpevent.Handled = true;
        }

        private void DiCareMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing before sign-on has no list to save and no session to end.
            if (m_DocManager != null)
            {
                SaveMRUPanelList();
                m_DocManager.ExitApp();
            }
        }

        #endregion
    }
}
