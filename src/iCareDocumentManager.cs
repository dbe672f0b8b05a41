/*
 * Runs the desktop client's startup and holds the state for one signed-in server session. Main
 * allows a single instance, creates the one manager in _current, connects through InitializeApp
 * and runs UserLoginProcessing. It then shows the main form, and only after that subscribes to
 * server events and turns on polling. Open panel and patient views register here, keyed by their
 * documents, so the manager can mirror each window in every toolbar's open-window list, release
 * panel locks when views close, and close them all on exit or reconnect. Most synchronous server
 * requests go through RPMSDataTable, which logs each call and ends the process when the connection
 * breaks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using GalvoZa.BMXNet;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using System.Threading;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;

namespace GalvoZa.iCare
{
    /// <summary>
    /// One instance per process, reached through Current. Many members work through the static
    /// _current rather than this, so they assume _current already refers to the manager in use.
    /// </summary>
    public class iCareDocumentManager
    {

        /// <summary>
        /// Assigned in ThreadStartHandler before InitializeApp runs. InitializeApp and both
        /// reconnect handlers dereference it, so none of them may be called before that assignment.
        /// </summary>
        private static iCareDocumentManager _current;
        /// <summary>
        /// Set to false in the constructor and never changed anywhere in the class; the
        /// iCareManager property only reads it.
        /// </summary>
        private bool m_iCareManager;

	    /// <summary>
	    /// Maps each open panel's PnlDocument to its DPanelView. Entries are added in
	    /// RegisterDPanelView and removed in DPanelViewClosed or UnregisterDPanelView. The key is
	    /// the document object, so registering the same document twice makes Hashtable.Add throw
	    /// ArgumentException.
	    /// </summary>
	    private Hashtable m_DPanelView_views = new Hashtable();
	    public  Hashtable Panel_views
	    {
		    get { return m_DPanelView_views; }
	    }

        public delegate void delConnectInfo();

        public delegate void RPMSLoginEventHandler(object sender, EventArgs e);

        public delegate void RPMSServerEventHandler(object sender, EventArgs e);

	    /// <summary>
	    /// Maps each open patient's PtDocument to its DPatientView. RegisterDPatientView refuses an
	    /// eleventh entry, and DPatientViewClosed removes the entry when its window closes.
	    /// </summary>
	    private Hashtable m_DPatientView_views = new Hashtable();
	    public  Hashtable Patient_views
	    {
		    get { return m_DPatientView_views; }
	    }

	    private Hashtable m_DPatientRecords_records = new Hashtable();
	    public  Hashtable Patient_records
	    {
		    get { return m_DPatientRecords_records; }
	    }

        private string m_sWindowText = "RPMS iCare";

        /// <summary>
        /// Holds "owner^IEN" of the default My Patients panel that UserLoginProcessing creates on a
        /// first-ever login, for example "57^3" for owner 57 and IEN 3. It stays empty on every
        /// other login.
        /// </summary>
        private string m_FirstPanel = "";
	    public  string FirstPanel
	    {
		    get { return m_FirstPanel; }
		    set { m_FirstPanel = value; }
	    }

        /// <summary>
        /// Upper bound for secondary connections. InitializeApp reads it from the NUM_CONN site
        /// parameter, and AttemptNewConnection checks it before opening another connection.
        /// </summary>
        private int m_intMaxConnections;
        /// <summary>
        /// Count of secondary connections handed out by AttemptNewConnection. That method raises it
        /// before connecting and lowers it only when the connect fails, so whoever finishes with a
        /// returned connection must lower it through CurrentConnectionCount.
        /// </summary>
        private int m_intOpenConnections;


        /// <summary>
        /// Replaced with a new empty DataSet named "GlobalDataSet" on every InitializeApp pass,
        /// including after a reconnect.
        /// </summary>
        private DataSet m_dsGlobal = null;
        private BMXNetConnection m_ADOConnection = null;

        /// <summary>
        /// Splash form for the current InitializeApp pass. Each pass creates a new one and disposes
        /// it in its finally block.
        /// </summary>
        private DSplash m_ds;

	    private BMXNetConnectInfo m_ConnectInfo = null;
        /// <summary>
        /// Kept in a field so the exact handler instance can be detached from the old connection
        /// before the reconnect handlers replace m_ConnectInfo. A new instance is then attached to
        /// the replacement.
        /// </summary>
        BMXNetConnectInfo.BMXNetEventDelegate CDocMgrEventDelegate;

	    private string m_strDebugLog = String.Empty;

	    public enum AppModeEnum {Release = 0, Beta = 1, Alpha = 2, InDevelopment = 3} //DO NOT REMOVE!!
	    /// <summary>
	    /// Defaults to InDevelopment, but ThreadStartHandler sets Release at startup. The mode
	    /// decides which version-mismatch dialog InitializeApp shows and whether ResetUser does
	    /// anything at all.
	    /// </summary>
	    private AppModeEnum m_appMode = AppModeEnum.InDevelopment;

        /// <summary>
        /// Builds the main connection object only; it does not connect. Connecting happens later in
        /// InitializeApp.
        /// </summary>
        public iCareDocumentManager()
        {
            m_iCareManager = false;
            m_ConnectInfo = new BMXNetConnectInfo();

            // 15 * 60 * 1000 = 900000 ms, fifteen minutes. Every connection object this class
            // creates gets the same receive timeout.
            m_ConnectInfo.ReceiveTimeout = 15 * 60 * 1000;

            CDocMgrEventDelegate = new BMXNetConnectInfo.BMXNetEventDelegate(CDocMgrEventHandler);
            m_ConnectInfo.BMXNetEvent += CDocMgrEventDelegate;
            // Polling stays off until ThreadStartHandler has shown the main form and subscribed to
            // events, so server events are not polled while the UI is still being built.
            m_ConnectInfo.EventPollingEnabled = false;
        }

        /// <summary>
        /// Returns whatever m_ConnectInfo holds right now. The reconnect handlers replace that
        /// object, so a caller that kept an earlier result still holds the closed connection.
        /// </summary>
        public BMXNetConnectInfo ConnectInfo
        {
            get { return m_ConnectInfo; }
        }

        public int MaxConcurrentConnections
        {
            get { return m_intMaxConnections; }
            set { m_intMaxConnections = value; }
        }

        public int CurrentConnectionCount
        {
            get { return m_intOpenConnections; }
            set { m_intOpenConnections = value; }
        }

        public override string ToString()
		{
			return "iCare: iCareDocumentManager";
		}

        public bool iCareManager
        {
            get { return m_iCareManager; }
        }

        public string WindowText
        {
            get { return m_sWindowText; }
        }

        public DataSet GlobalDataSet
        {
            get { return m_dsGlobal; }
            set { m_dsGlobal = value; }
        }

        public BMXNetConnection ADOConnection
        {
            get { return m_ADOConnection; }
        }

        public static iCareDocumentManager Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Created by the static initializer, so a single main form exists for the whole process
        /// and survives reconnects. InitializeForm fills it only after connection and login have
        /// finished.
        /// </summary>
        private static DiCareMain m_DiCareMain = new DiCareMain();

        public static DiCareMain DiCareMain
        {
            get { return m_DiCareMain; }
        }

        public string DebugLogText
        {
            get { return m_strDebugLog; }
            set { m_strDebugLog = value; }
        }

        public AppModeEnum AppMode
        {
            get { return m_appMode; }
            set { m_appMode = value; }
        }

        /// <summary>
        /// Startup defaults: not a re-login, first attempt, create a new connection.
        /// ThreadStartHandler and mnuRPMSServer_Click both use this form.
        /// </summary>
        private void InitializeApp()
        {
            InitializeApp(false, true);
        }

        private void InitializeApp(bool bReLogin, bool bIsFirstAttempt)
        {
            InitializeApp(bReLogin, bIsFirstAttempt, true);
        }

        /// <summary>
        /// Connects, checks the client version, reads site parameters and prepares the session.
        /// bReLogin keeps the splash hidden and selects the two-argument LoadConnectInfo.
        /// bIsFirstAttempt false forces the server picker. bCreateNewConnection false skips
        /// LoadConnectInfo when the caller has already connected m_ConnectInfo. Many failure paths
        /// end in ExitApp, which ends the process. Others recurse into this method with different
        /// flags, so one user action can run it several times.
        /// </summary>
        private void InitializeApp(bool bReLogin, bool bIsFirstAttempt, bool bCreateNewConnection)
        {
            bool bRetry = false;
            string sTest;

            try
            {
                // Each pass, recursive ones included, creates its own splash. The finally block at
                // the end disposes the one m_ds refers to when the pass ends.
                m_ds = new DSplash();
                m_ds.Update();
                m_ds.SetStatus("Loading Configuration Settings...");
                m_ds.Update();

                // On a re-login the splash stays hidden while credentials are entered. It is shown
                // again further down, once the data connection is open.
                if (bReLogin == false)
                {
                    m_ds.Show();
                    m_ds.Activate();
                    m_ds.Update();
                }
                else
                {
                    m_ds.Visible = false;
                }

                m_ds.Update();
                System.Configuration.ConfigurationManager.GetSection("iCare.exe.config");

                m_ds.SetStatus("Connecting to RPMS Server...");
                m_ds.Update();

                // Repeats until m_ConnectInfo reports Connected. An attempt that returns without
                // connecting and without throwing also loops, going straight back into the connect
                // call without any prompt.
                bRetry = true;
                do
                {
                    try
                    {
                        // Holding Shift at startup, or any retry after an error, opens the server
                        // picker first. It also switches this pass onto the re-login branch.
                        if ((Control.ModifierKeys == Keys.Shift) || (bIsFirstAttempt == false))
                        {
                            m_ds.Update();
                            _current.m_ConnectInfo.ChangeServerInfo();
                            
                            m_ds.Update();
                            bRetry = true;
                            bReLogin = true;
                        }

                        DateTime dtStartTime = DateTime.Now;

                        if (bCreateNewConnection == true)
                        {
                            if (bReLogin == true)
                            {
                                m_ds.Update();

                                // While LoadConnectInfo runs, this timer looks for the login
                                // dialog once a second so Timer_Tick can hook its FormClosing and
                                // capture the entered codes. Ticks only arrive while the UI thread
                                // pumps messages during that call. The finally stops the timer
                                // even if login throws.
                                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                                try
                                {
                                    timer.Interval = 1000;
                                    timer.Start();
                                    timer.Tick += new EventHandler(Timer_Tick);
                                    _current.m_ConnectInfo.LoadConnectInfo("", "");
                                    timer.Stop();
                                    m_ds.Update();
                                }
                                finally
                                {
                                    timer.Stop();
                                }
                            }
                            else
                            {
                                m_ds.Update();

                                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                                try
                                {
                                    timer.Interval = 1000;
                                    timer.Start();
                                    timer.Tick += new EventHandler(Timer_Tick);
                                    _current.m_ConnectInfo.LoadConnectInfo();
                                    timer.Stop();
                                    m_ds.Update();
                                }
                                finally
                                {
                                    timer.Stop();
                                }
                            }
                        }

                        iCareUtilities.UpdateDebugLogText("LoadConnectInfo duration " + DateTime.Now.Subtract(dtStartTime));

                        // Only the Connected flag decides whether the loop ends; no other state
                        // from LoadConnectInfo is checked here.
                        if (_current.m_ConnectInfo.Connected == true)
                        {
                            bRetry = false;
                        }
                        else
                        {
                            bRetry = true;
                        }
                    }
                    catch (Exception e)
                    {
                        m_ds.Visible = true;
                        // Piece with position 1 keeps the text before the first "." in the
                        // message. For "User cancelled login." that gives "User cancelled login",
                        // which the StartsWith test below matches.
                        sTest = BMXNetLib.Piece(e.Message, ".", 1);

                        // Cancelling sign-in must be confirmed. Yes ends the process through
                        // ExitApp; No loops back on the re-login branch.
                        if (sTest.StartsWith("User cancelled") == true)
                        {
                            if (MessageBox.Show("You have cancelled the user login process.  iCare requires that you sign on to continue.\n\nAre you sure that you want to cancel the login process and exit iCare?", "iCare Login Process", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                bRetry = false;
                                bReLogin = false;
                                ExitApp();
                            }
                            else
                            {
                                bRetry = true;
                                bReLogin = true;
                            }
                        }
                        else
                        {
                            // Any other error offers Retry or Cancel. Retry marks the next pass as
                            // not first, so the server picker opens before the next login. Cancel
                            // exits.
                            if (MessageBox.Show("Unable to connect to RPMS.  " + sTest + ".", "iCare", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                            {
                                bRetry = true;
                                bIsFirstAttempt = false;
                                bReLogin = true;
                            }
                            else
                            {
                                ExitApp();
                            }
                        }
                    }
                } while (bRetry);

                // Built only after the loop, from the library object of the now-connected
                // m_ConnectInfo.
                _current.m_ADOConnection = new BMXNetConnection(m_ConnectInfo.bmxNetLib);

                iCareUtilities.UpdateDebugLogText("Connection Details ***");
                iCareUtilities.UpdateDebugLogText("  Server: " + _current.ConnectInfo.MServerAddress.ToString());
                iCareUtilities.UpdateDebugLogText("  Port: " + _current.ConnectInfo.MServerPort.ToString());
                iCareUtilities.UpdateDebugLogText("  Namespace: " + _current.ConnectInfo.MServerNameSpace.ToString());
                iCareUtilities.UpdateDebugLogText("  Username: " + _current.ConnectInfo.UserName.ToString());
                iCareUtilities.UpdateDebugLogText("  DUZ: " + _current.ConnectInfo.DUZ.ToString());
                iCareUtilities.UpdateDebugLogText("  Division Name: " + _current.ConnectInfo.DivisionName.ToString());
                iCareUtilities.UpdateDebugLogText("  DUZ2: " + _current.ConnectInfo.DUZ2.ToString());
                iCareUtilities.UpdateDebugLogText("  Product Name: " + _current.ConnectInfo.ProductName.ToString());
                iCareUtilities.UpdateDebugLogText("  Product Version: " + _current.ConnectInfo.ProductVersion.ToString());
                
                // Without an open data connection this pass returns early, and every setup step
                // below is skipped.
                if (_current.m_ADOConnection.State != ConnectionState.Open)
                {
                    MessageBox.Show("Unable to create RPMS data connection");
                    m_ds.Close();
                    return;
                }

                if (bReLogin)
                {
                    m_ds.Visible = true;
                    m_ds.Activate();
                    m_ds.Update();
                }

                _current.m_dsGlobal = new DataSet("GlobalDataSet");

                m_ds.SetStatus("Setting Application Context...");
                m_ds.Update();
                m_ConnectInfo.AppContext = "BQIRPC";

                m_ds.SetStatus("Getting Version Info...");
                m_ds.Update();
                // The version table must have exactly one row. Any other count shows an error and
                // ends the process.
                DataTable VersionInfo = iCareUtilities.RPMSGetGlobalTable("Version Info", false);

                if (VersionInfo.Rows.Count == 1)
                {
                    DataRow objDR = VersionInfo.Rows[0];
                    string sMajVer = iCareUtilities.RowToValStr(objDR, "MAJ_VER");
                    string sGUITestVer = iCareUtilities.RowToValStr(objDR, "GUI_TEST_VERSION");
                    string sRPMSTestVer = iCareUtilities.RowToValStr(objDR, "RPMS_TEST_VERSION");
                    char[] cDelimiter = {'.'};
                    string[] sGUIVerArray = Application.ProductVersion.Split(cDelimiter);
                    string sGUIVersion = sGUIVerArray[0] + "." + sGUIVerArray[1] + "." + sGUIVerArray[2] + "." + sGUIVerArray[3];

                    iCareUtilities.UpdateDebugLogText("RPMS Server Version = " + sRPMSTestVer);
                    iCareUtilities.UpdateDebugLogText("GUI Client Version = " + sGUIVersion);
                    
                    if (sGUITestVer != sGUIVersion)
                    {
                        string sVerMsg = "The version of the iCare GUI client that you are using does not match the version that the RPMS server is expecting.\n\n";
                        sVerMsg += "The version of the iCare program that you are using is: " + sGUIVersion + "\n";
                        sVerMsg += "The version that the server is expecting is: " + sGUITestVer + "\n\n";
                        sVerMsg += "Using a mismatched version can cause unexpected results, are you sure you want to continue?";
                        DialogResult dlgResult;

                        // Outside development mode the user can only pick another server (Yes) or
                        // exit (No). The default button is No.
                        if (AppMode != AppModeEnum.InDevelopment)
                        {
                            sVerMsg = "The version of the iCare GUI client that you are using does not match the version that the RPMS server is expecting.\n\n";
                            sVerMsg += "The version of the iCare program that you are using is: " + sGUIVersion + "\n";
                            sVerMsg += "The version that the server is expecting is: " + sGUITestVer + "\n\n";
                            sVerMsg += "Would you like to connect to a different RPMS server?";
                            dlgResult = MessageBox.Show(sVerMsg, "iCare Version Mismatch Notification", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

                            if (dlgResult == DialogResult.No)
                            {
                                ExitApp();
                            }
                            else
                            {
                                m_ds.Close();
                                // Yes closes this splash and restarts initialisation as a
                                // non-first attempt, which opens the server picker. When that
                                // nested call returns, this pass carries on with the
                                // site-parameter step below.
                                InitializeApp(false, false, true);
                            }
                        }
                        else
                        {
                            // In development mode the user may continue despite the mismatch; the
                            // check below exits on No.
                            dlgResult = MessageBox.Show(sVerMsg, "iCare Version Mismatch Notification - " + AppMode.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                        }

                        if (dlgResult == DialogResult.No)
                        {
                            ExitApp();
                        }

                        Application.DoEvents();
                    }
                }
                else
                {
                    MessageBox.Show("Unable to retrieve version information from the server.");
                    m_ds.Close();
                    ExitApp();
                    return;
                }

                m_ds.SetStatus("Getting iCare Site Parameters...");
                m_ds.Update();

                // The site parameters must come back as exactly one row. Any other count shows an
                // error and ends the process.
                DataTable SiteParams = Current.RPMSDataTable("BQI GET SYSTEM PARAMETERS", "Site Params");

                if (SiteParams.Rows.Count == 1)
                {
                    DataRow objDR = SiteParams.Rows[0];
                    // NUM_CONN becomes the limit that AttemptNewConnection enforces on secondary
                    // connections.
                    m_intMaxConnections = iCareUtilities.RowToValInt(objDR, "NUM_CONN");
                }
                else
                {
                    MessageBox.Show("Unable to retrieve system parameter information from the server.");
                    m_ds.Close();
                    ExitApp();
                    return;
                }

                m_ds.SetStatus("Loading RPMS data tables...");
                m_ds.Update();

                if (!_current.LoadGlobalRecordsets())
                {
                    MessageBox.Show("Unable to create RPMS recordsets");
                    m_ds.Close();
                    return;
                }
            }
            catch(Exception e)
            {
                // Any exception not handled above lands here. Yes restarts as a re-login and
                // non-first attempt, so the server picker and login open again. No exits.
                if (MessageBox.Show("A problem was encountered while attempting to connect to the RPMS server: \n"
                    + e.Message + ". \n\nThis may indicate that the server that you are trying to connect to does not have iCare installed or configured properly.\n\nWould you like to retry using different server/login credentials?",
                    "iCare", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    InitializeApp(true, false);
                }
                else
                {
                    ExitApp();
                }
            }
            finally
            {
                // Disposes the splash that m_ds refers to when this pass ends.
                m_ds.Dispose();
            }
        }

        /// <summary>
        /// Attached to a one-second timer while a login runs. Each tick scans the open forms for
        /// the login dialog and does nothing until that dialog appears.
        /// </summary>
        public void Timer_Tick(System.Object sender, EventArgs eArgs)
        {
            FormCollection frmCollection = Application.OpenForms;

            foreach (Form frm in Application.OpenForms)
            {
                // Matches the exact DLoginInfo type. When found, it hooks FormClosing and stops
                // the timer that raised the tick, so the hook is attached only once per login.
                if (frm.GetType() == typeof(DLoginInfo))
                {
                    frm.FormClosing += new FormClosingEventHandler(this.frmTest_FormClosing);
                    ((System.Windows.Forms.Timer)sender).Stop();
                }
            }
        }

        /// <summary>
        /// Runs as the login dialog closes. Only an OK result stores the access and verify codes,
        /// joined by the '\x1C' character, in _current.ConnectInfo.Tag. AttemptNewConnection later
        /// splits them back out with Piece positions 1 and 2.
        /// </summary>
        private void frmTest_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
            DLoginInfo loginDlg = (DLoginInfo)sender;

            if (loginDlg.DialogResult == DialogResult.OK)
            {
                _current.ConnectInfo.Tag = loginDlg.AccessCode + '\x1C'.ToString() + loginDlg.VerifyCode;
            }
        }

        /// <summary>
        /// Startup sequence, in this order: single-instance check, exception handlers, manager
        /// creation, connection, login processing, main form, event subscription, post-load setup
        /// and the message loop. Events are subscribed only after the main form is visible.
        /// </summary>
        static void ThreadStartHandler()
        {
            bool blnCreatedNew;

            // Opens the named mutex "iCare" and requests initial ownership. If the mutex already
            // existed, another instance holds it, so this one shows a message and returns without
            // starting.
            Mutex objMutex = new Mutex(true, "iCare", out blnCreatedNew);

            if (!blnCreatedNew)
            {
                System.Windows.Forms.MessageBox.Show("Only one instance of iCare is allowed at a time.");
                return;
            }

            // Hooked before anything else, so failures during connection and login also reach
            // HandleUnhandledException.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(OnGuiUnhandedException);

            // Overrides the InDevelopment default, so a normal start always runs in Release mode.
            _current = new iCareDocumentManager();
            _current.AppMode = iCareDocumentManager.AppModeEnum.Release;
            iCareUtilities.UpdateDebugLogText("GUI Application Mode (AppMode) = " + Current.AppMode.ToString());

            DateTime startTime = DateTime.Now;
            iCareUtilities.UpdateDebugLogText("ThreadStartHandler starts at " + DateTime.Now.ToLongTimeString());

            DateTime processStartTime = DateTime.Now;

            _current.InitializeApp();
            iCareUtilities.UpdateDebugLogText("InitializeApp duration " + DateTime.Now.Subtract(processStartTime));
            processStartTime = DateTime.Now;
            _current.UserLoginProcessing();
            iCareUtilities.UpdateDebugLogText("UserLoginProcessing duration " + DateTime.Now.Subtract(processStartTime));
            processStartTime = DateTime.Now;

            DiCareMain.InitializeForm(Current, null);
            iCareUtilities.UpdateDebugLogText("DiCareMain.InitializeForm duration " + DateTime.Now.Subtract(processStartTime));

            DiCareMain.WindowState = FormWindowState.Maximized;
            DiCareMain.Show();
            DiCareMain.Activate();
            DiCareMain.Invalidate(true);
            DiCareMain.Update();
            Application.DoEvents();
            // Subscriptions and polling start only after the main form is shown and updated.
            // Events therefore arrive when DiCareMain and its tabs exist for the handler to use.
            _current.m_ConnectInfo.SubscribeEvent("BQI REFRESH PANEL LIST");
            _current.m_ConnectInfo.SubscribeEvent("BQI NOTIFICATION RECEIVED");
            _current.m_ConnectInfo.SubscribeEvent("BSDX CALL WORKSTATIONS");
            _current.m_ConnectInfo.EventPollingEnabled = true;

            processStartTime = DateTime.Now;
            DiCareMain.PostLoadInit();
            iCareUtilities.UpdateDebugLogText("DiCareMain.PostLoadInit duration " + DateTime.Now.Subtract(processStartTime));

            iCareUtilities.UpdateDebugLogText("Application.Run starts at " + DateTime.Now.ToLongTimeString());
            iCareUtilities.UpdateDebugLogText("ThreadStartHandler duration " + DateTime.Now.Subtract(startTime));
            Application.Run(DiCareMain);
            // Keeps the mutex reachable until Application.Run returns. Otherwise the garbage
            // collector could collect it while the application runs and release the
            // single-instance lock.
            System.GC.KeepAlive(objMutex);
        }

		/// <summary>
		/// Windows Forms needs the main thread in a single-threaded apartment. Exceptions that
		/// escape ThreadStartHandler are caught here and go through the same handler as the
		/// unhandled-exception events.
		/// </summary>
		[STAThread]
        private static void Main() 
        {
            try
            {
                ThreadStartHandler();
            }
            catch (Exception exc)
            {
                HandleUnhandledException(exc);
            }
        }

	    private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleUnhandledException(e.ExceptionObject);
        }

        private static void OnGuiUnhandedException(object sender, ThreadExceptionEventArgs e)
        {
            HandleUnhandledException(e.Exception);
        }

        /// <summary>
        /// Shows and logs a fatal error, offers the debug log, then ends the process. The only
        /// error it lets the application survive is the age-filter case below.
        /// </summary>
        public static void HandleUnhandledException(object o)
        {
            Exception exc = o as Exception;

            // The type test is exact, so derived types such as ArgumentNullException do not match.
            // Only an ArgumentException whose message starts with "Age Filter:" is shown and then
            // ignored, and the application keeps running.
            if (exc != null && exc.GetType() == typeof(System.ArgumentException))
            {
                if (exc.Message.StartsWith("Age Filter:"))
                {
                    MessageBox.Show(exc.Message, "Problem filtering age column", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // UnhandledExceptionEventArgs.ExceptionObject need not be an Exception. The else
            // branch logs and shows such objects through ToString.
            if (exc != null)
            {
                iCareUtilities.UpdateDebugLogText("Exception = " + exc.GetType().ToString());
                iCareUtilities.UpdateDebugLogText("Message = " + exc.Message);
                iCareUtilities.UpdateDebugLogText("FullText = " + exc.ToString());

                MessageBox.Show("An unhandled exception occurred and the application is shutting down.\n\n" + exc.Message);
                if (MessageBox.Show("Would you like to view the error detail and session log to assist support staff with troubleshooting this issue?\n\n",
                    "View additional error information?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    iCareUtilities.DisplayDebugLogText();
                } 
            }
            else
            {
                iCareUtilities.UpdateDebugLogText("Exception = " + o.GetType().ToString());
                iCareUtilities.UpdateDebugLogText("FullText = " + o.ToString());

                MessageBox.Show("An unhandled exception occurred and the application is shutting down.\n\n" + o.ToString());
                if (MessageBox.Show("Would you like to view the error detail and session log to assist support staff with troubleshooting this issue?\n\n",
                    "View additional error information?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    iCareUtilities.DisplayDebugLogText();
                }
            }

            // Reached for every error except the age-filter case, after the dialogs close.
            Environment.Exit(1);
        }

        private bool LoadGlobalRecordsets()
        {
            return true;
        }
 
        private delegate void CloseAllDelegate(string sMsg);

        /// <summary>
        /// An empty message is replaced with a default shutdown notice, shown as a warning before
        /// every view is closed.
        /// </summary>
        private void CloseAll(string sMsg)
        {
            if (sMsg == "")
            {
                sMsg = "iCare Shutting Down Immediately for Maintenance.";
            }

            MessageBox.Show(sMsg, "RPMS iCare Administrator -- System Shutdown Notification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            CloseAll();
        }

        /// <summary>
        /// Closes patient views first, then panel views. Each close raises that view's Closed
        /// handler, which removes the registry entry and list item, and for panels also asks the
        /// server to release the lock.
        /// </summary>
        private void CloseAll()
        {
            DPatientViewCloseAll();

            DPanelViewCloseAll();
        }

        /// <summary>
        /// Adds the main-window entry with key "ICM" to the main toolbar's open-window list, only
        /// if it is not already there.
        /// </summary>
        public void AddDiCareMaintoOpenList()
        {
            ListTool tlList = (ListTool)DiCareMain.utbmDiCareMain.Tools["OpenWindowList"];

            if (!tlList.ListToolItems.Exists("ICM"))
            {
                ListToolItem tItem = tlList.ListToolItems.Add("ICM", "iCare Main");
                tItem.Appearance.Image = iCare.Properties.Resources.MAIN.ToBitmap();
            }
        }

        /// <summary>
        /// Adds one open-window entry to the main toolbar and to every registered panel and patient
        /// view. The item key is strPrefix + strKey, and the icon is chosen by the prefix. Lists
        /// that already hold the key are left unchanged, so calling this twice does not create
        /// duplicates.
        /// </summary>
        public void AddtoOpenList(string strPrefix, string strLabel, string strKey, string strDisplayText)
        {
            ListTool tlList = (ListTool)DiCareMain.utbmDiCareMain.Tools["OpenWindowList"];
            ListToolItem tItem;

            if (!tlList.ListToolItems.Exists(strPrefix + strKey))
            {
                // Each ampersand is doubled so it shows literally instead of marking a mnemonic.
                // For example, "PNL" + "17" with "Panel: " and "A & B" gives key "PNL17" and text
                // "Panel: A && B".
                tItem = tlList.ListToolItems.Add(strPrefix + strKey, strLabel + strDisplayText.Replace("&", "&&"));

                switch (strPrefix)
                {
                    case "ICM":
                        tItem.Appearance.Image = iCare.Properties.Resources.MAIN.ToBitmap();
                        break;

                    case "PNL":
                        tItem.Appearance.Image = iCare.Properties.Resources.list_16_16;
                        break;

                    case "PAT":
                        tItem.Appearance.Image = iCare.Properties.Resources.PERSON.ToBitmap();
                        break;
                }
            }

            // The same entry is mirrored into each open panel view's toolbar, then into each
            // patient view's, so every window shows the same open-window list.
            foreach (DPanelView objView in Current.Panel_views.Values)
            {
                tlList = (ListTool)objView.utbmPanelView.Tools["OpenWindowList"];

                if (!tlList.ListToolItems.Exists(strPrefix + strKey))
                {
                    tItem = tlList.ListToolItems.Add(strPrefix + strKey, strLabel + strDisplayText.Replace("&", "&&"));

                switch (strPrefix)
                {
                    case "ICM":
                        tItem.Appearance.Image = iCare.Properties.Resources.MAIN.ToBitmap();
                        break;

                    case "PNL":
                        tItem.Appearance.Image = iCare.Properties.Resources.list_16_16;
                        break;

                    case "PAT":
                        tItem.Appearance.Image = iCare.Properties.Resources.PERSON.ToBitmap();
                        break;
                }
                }
            }

            foreach (DPatientView objView in Current.Patient_views.Values)
            {
                tlList = (ListTool)objView.utbmPatientMain.Tools["OpenWindowList"];

                if (!tlList.ListToolItems.Exists(strPrefix + strKey))
                {
                    tItem = tlList.ListToolItems.Add(strPrefix + strKey, strLabel + strDisplayText.Replace("&", "&&"));

                switch (strPrefix)
                {
                    case "ICM":
                        tItem.Appearance.Image = iCare.Properties.Resources.MAIN.ToBitmap();
                        break;

                    case "PNL":
                        tItem.Appearance.Image = iCare.Properties.Resources.list_16_16;
                        break;

                    case "PAT":
                        tItem.Appearance.Image = iCare.Properties.Resources.PERSON.ToBitmap();
                        break;
                }
                }
            }
        }

        /// <summary>
        /// Splits an open-window key into a three-letter prefix and an ID. "PNL42" looks up panel
        /// ID "42"; "PAT7" parses DFN 7. A non-numeric patient ID throws FormatException, and a key
        /// shorter than three characters throws from Substring. An unknown prefix does nothing, and
        /// an ID with no registered view is ignored.
        /// </summary>
        public void OpenFromWindowList(string strKey)
        {
            switch (strKey.Substring(0, 3))
            {
                case "ICM":
                    if (DiCareMain.WindowState == FormWindowState.Minimized)
                    {
                        DiCareMain.WindowState = FormWindowState.Normal;
                    }
                    DiCareMain.Activate();
                    // The panel and patient views are tabs of the main window: its own tab comes forward.
                    DiCareMain.ActivateOwnTab();
                    break;

                case "PNL":
                    DPanelView PanelView;
                    PanelView = iCareDocumentManager.Current.GetPanelViewByPanelID(strKey.Substring(3, strKey.Length - 3));
                    if (PanelView != null)
                    {
                        if (PanelView.WindowState == FormWindowState.Minimized)
                        {
                            PanelView.WindowState = FormWindowState.Normal;
                        }
                        PanelView.Activate();
                    }
                    break;

                case "PAT":
                    DPatientView PatientView;
                    PatientView = Current.GetPatientViewByDFN(int.Parse(strKey.Substring(3, strKey.Length - 3)));
                    if (PatientView != null)
                    {
                        if (PatientView.WindowState == FormWindowState.Minimized)
                        {
                            PatientView.WindowState = FormWindowState.Normal;
                        }
                        PatientView.Activate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Expects the full key including its prefix, such as "PNL42", and removes it from the main
        /// toolbar and from every registered view. Lists without the key are skipped.
        /// </summary>
        public void RemoveFromOpenList(string strKey)
        {
            ListTool tlList = (ListTool)DiCareMain.utbmDiCareMain.Tools["OpenWindowList"];

            // Find the key
            if (tlList.ListToolItems.Exists(strKey))
            {
                tlList.ListToolItems.Remove(tlList.ListToolItems[strKey]);
            }

            foreach (DPanelView objView in Current.Panel_views.Values)
            {
                tlList = (ListTool)objView.utbmPanelView.Tools["OpenWindowList"];
                if (tlList.ListToolItems.Exists(strKey))
                {
                    tlList.ListToolItems.Remove(tlList.ListToolItems[strKey]);
                }
            }

            foreach (DPatientView objView in Current.Patient_views.Values)
            {
                tlList = (ListTool)objView.utbmPatientMain.Tools["OpenWindowList"];
                if (tlList.ListToolItems.Exists(strKey))
                {
                    tlList.ListToolItems.Remove(tlList.ListToolItems[strKey]);
                }
            }
        }

        /// <summary>
        /// Applies one flag change for patient strDFN everywhere it is shown: the Flags tab, that
        /// patient's view, every panel view, the panel list's FLAGS column and each panel's flag
        /// indicator. The last two steps make fresh server requests rather than trusting local
        /// data.
        /// </summary>
        public void RefreshSessionFlags(string strFlagDefIEN, string strFlagIEN, string strDFN, string strFlagAction)
        {
            DataTable dtFlag = null;
            DataView dtFlagView = null;
            
            //Flags Manager window
            foreach (MdiTab tabFlag in DiCareMain.ultraMDIDiCareMain.TabsFromKey("Flags"))
            {
                // Only the first Flags tab that has a bound table is updated; the loop breaks
                // after it.
                dtFlagView = (DataView)((mdiAlerts)tabFlag.Form).ugdAlerts.DataSource;
                
                if (dtFlagView != null)
                {
                    dtFlag = dtFlagView.Table; 
                }

                if (dtFlag != null)
                {
                    iCareUtilities.UpdateFlagRow(dtFlag, strFlagDefIEN, strFlagIEN, strDFN, strFlagAction);
                    iCareUtilities.UpdateStatusBarRowCounts(((mdiAlerts)tabFlag.Form).ugdAlerts, ((mdiAlerts)tabFlag.Form).FlagStatusBar);
                    break;
                }
            }

            //Specific patient view
            int intDFN = int.Parse(strDFN);
            // A non-numeric strDFN throws here, after the Flags tab was already updated but before
            // any patient or panel view is changed.
            DPatientView PatientView = GetPatientViewByDFN(intDFN);

            if (PatientView != null)
            {
                dtFlag = null;
                dtFlagView = (DataView)PatientView.ugdAlerts.DataSource;
                if (dtFlagView != null)
                {
                    dtFlag = dtFlagView.Table; 
                }
                if (dtFlag != null)
                {
                    iCareUtilities.UpdateFlagRow(dtFlag, strFlagDefIEN, strFlagIEN, strDFN, strFlagAction);
                    iCareUtilities.UpdateStatusBarRowCounts(PatientView.ugdAlerts, PatientView.FlagStatusBar);
                }
            }
            
            //Panel views
            DPanelView PanelView;

            foreach (object objValue in Panel_views.Values)
            {
                PanelView = (DPanelView)objValue;
                dtFlag = null;
                dtFlagView = (DataView)PanelView.ugdAlerts.DataSource;
                if (dtFlagView != null)
                {
                    dtFlag = dtFlagView.Table; 
                }
                if (dtFlag != null)
                {
                    iCareUtilities.UpdateFlagRow(dtFlag, strFlagDefIEN, strFlagIEN, strDFN, strFlagAction);
                    iCareUtilities.UpdateStatusBarRowCounts(PanelView.ugdAlerts, PanelView.FlagStatusBar);
                }
            }
        	            
            //refresh flag indicator in computed panels for selected patient with dfn = strDFN
            string sRPC = "BQI GET FLAG IND BY DFN^" + strDFN;
            // Returns one row per panel holding this patient, with OWNER, PANEL_IEN, PANEL_ID and
            // FLAG_INDICATOR columns used below.
            DataTable dtFlags = Current.RPMSDataTable(sRPC, "tmp_FlagInd");
            DataView dvPanelList = null;
            DataTable dtPanelList = null;
            foreach (Infragistics.Win.UltraWinTabbedMdi.MdiTab tabFlag in DiCareMain.ultraMDIDiCareMain.TabsFromKey("PanelList"))
            {
                dvPanelList = (DataView)((mdiPanelList)tabFlag.Form).ugdPanelList.DataSource;
                if (dvPanelList != null)
                {
                    dtPanelList = dvPanelList.Table;
                    break;
                }
            }

            // Uses the first PanelList tab that has a bound table. Rows match when both OWNER and
            // PANEL_IEN agree.
            if (dtPanelList != null)
            {
                foreach (DataRow dr in dtFlags.Rows)
                {
                    foreach (DataRow drPanelList in dtPanelList.Rows)
                    {
                        if (iCareUtilities.RowToValStr(dr, "OWNER") == iCareUtilities.RowToValStr(drPanelList, "OWNER")
                            && iCareUtilities.RowToValStr(dr, "PANEL_IEN") == iCareUtilities.RowToValStr(drPanelList, "PANEL_IEN")
                            && iCareUtilities.RowToValStr(dr, "FLAG_INDICATOR") != iCareUtilities.RowToValStr(drPanelList, "FLAGS"))
                        {
                            // An indicator of "Y" writes "YES" into the grid; any other value
                            // clears the column.
                            drPanelList["FLAGS"] = (iCareUtilities.RowToValStr(dr, "FLAG_INDICATOR") == "Y") ? "YES" : "";
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
          

            //refresh flag indicator for patient view for selected patient with dfn = strDFN
            if (Panel_views.Count > 0)
            {
                // Whether this patient has any flags at all is taken from the row count. For
                // example, zero rows passes false to every panel view updated below.
                string sRPC1 = "BQI GET FLAGS^S^^^" + strDFN;
                DataTable dt1Flags = Current.RPMSDataTable(sRPC1, "tmp_PatFlags");
                bool bFlagExists = dt1Flags.Rows.Count > 0;

                //Panel Flag Indicators
                foreach (object objValue in Panel_views.Values)
                {
                    PanelView = (DPanelView)objValue;

                    // A panel whose patient list is dirty is always updated. Otherwise it is
                    // updated only when the earlier per-panel request listed its PANEL_ID, once
                    // for each matching row.
                    if (PanelView.Panel.IsPatListDirty == true)
                    {
                        PanelView.UpdateFlagIndbyDFN(strDFN, bFlagExists);
                    }
                    else
                    {
                        //need to check first to see if a table row in selected ddPanel for the selected patient (dfn) had flags associated with it...
                        //if not continue, then no need to update flag ind...
                        foreach (DataRow row in dtFlags.Rows)
                        {
                            if (PanelView.Panel.PanelID == iCareUtilities.RowToValStr(row, "PANEL_ID"))
                            {
                                PanelView.UpdateFlagIndbyDFN(strDFN, bFlagExists);
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Registers the view, hooks its Closed event, moves the panel to the front of the MRU
        /// list, copies the existing open-window entries into the new view's toolbar, then
        /// advertises the new panel everywhere.
        /// </summary>
        public void RegisterDPanelView(DPanelView panelview, PnlDocument paneldoc)
        {
            Panel_views.Add(paneldoc, panelview);
            panelview.Closed += new EventHandler(DPanelViewClosed);
            DPanelViewAddtoMRUList(paneldoc.PanelID, paneldoc.PanelName.Replace("&", "&&"));

            ListTool tlList = (ListTool)DiCareMain.utbmDiCareMain.Tools["OpenWindowList"];
            ListToolItem tItem;

            // The new panel is not yet in the main list while copying. The AddtoOpenList call
            // after this loop adds it to the main list and to every panel view, this one included,
            // because it is already in Panel_views.
            foreach (ListToolItem tlItem in tlList.ListToolItems)
            {
                tItem = ((ListTool)panelview.utbmPanelView.Tools["OpenWindowList"]).ListToolItems.Add(tlItem.Key, tlItem.Text);
               
                switch (tlItem.Key.Substring(0, 3))
                {
                    case "ICM":
                        tItem.Appearance.Image = iCare.Properties.Resources.MAIN.ToBitmap();
                        break;

                    case "PNL":
                        tItem.Appearance.Image = iCare.Properties.Resources.list_16_16;
                        break;

                    case "PAT":
                        tItem.Appearance.Image = iCare.Properties.Resources.PERSON.ToBitmap();
                        break;
                }
            }

            AddtoOpenList("PNL", "Panel: ", paneldoc.PanelID, paneldoc.PanelName);
            iCareUtilities.UpdateDebugLogText("DPanelView registered successfully with iCareDocumentManager.");
        }

        /// <summary>
        /// Linear search over the registered panel views by PanelID. It returns the first match, or
        /// null when the panel is not open.
        /// </summary>
        public DPanelView GetPanelViewByPanelID(string PanelID)
        {
            Hashtable SyncTable = Hashtable.Synchronized(Current.Panel_views);
            DPanelView View = null;

            foreach(DPanelView panelview in SyncTable.Values)
            {
                PnlDocument paneldoc = panelview.Panel;
                if (paneldoc.PanelID == PanelID)
                {
                    View = panelview;
                    break;
                }
            }
            if (View != null)   
		    {
			    return View;    // This panel has already been activated.
		    }
            else
		    {
			    return null;    // This is a new panel and we need to open it.
		    }
        }

        /// <summary>
        /// Returns "" when the server grants the lock (RESULT 1). Otherwise it returns the NAME of
        /// the lock holder, or "{Unspecified Person}" when that name is empty.
        /// </summary>
        public string LockPanel(string strOwner, string strPanelIEN)
        {
            string sRPC;
            DataTable dtTable;
            string strLockName = "";

            sRPC = "BQI LOCK PANEL^" + strOwner + "^" + strPanelIEN;
            dtTable = Current.RPMSDataTable(sRPC, "LockResult");
            if (dtTable.Rows.Count == 1)
            {
                int LOCK_RESULT = iCareUtilities.RowToValInt(dtTable.Rows[0], "RESULT");
                if (LOCK_RESULT == 1)
                {
                    return "";
                }
                else
                {
                    strLockName = iCareUtilities.RowToValStr(dtTable.Rows[0], "NAME");
                    if (strLockName != "")
                    {
                        return strLockName;
                    }
                    else
                    {
                        return "{Unspecified Person}";
                    }
                }
            }
            else
            {
                // A reply without exactly one row shows an error and still returns "", which
                // AttemptPanelLock treats as Success.
                MessageBox.Show("An invalid response was received from the server when attempting to lock this panel.  Please try again later, or contact technical support.");
                return "";
                
            }
        }

        /// <summary>
        /// True only when the server answers with one row whose RESULT is 1. Any other reply, or
        /// any exception during the request, yields false.
        /// </summary>
        public bool UnLockPanel(string strOwner, string strPanelIEN)
        {
            try
            {
                string sRPC = "BQI UNLOCK PANEL^" + strOwner + "^" + strPanelIEN;
                DataTable dtTable = Current.RPMSDataTable(sRPC, "LockResult");
                if (dtTable.Rows.Count == 1)
                {
                    int LOCK_RESULT = iCareUtilities.RowToValInt(dtTable.Rows[0], "RESULT");
                    if (LOCK_RESULT == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false; 
            }
        }

        /// <summary>
        /// Outcome of AttemptPanelLock; AllowReadOnly is returned only when the caller permitted
        /// read-only access and the user accepted it.
        /// </summary>
        public enum LockResultEnum {Success, Fail, AllowReadOnly}

        /// <summary>
        /// Turns LockPanel's holder name into an outcome. If the lock is taken and read-only is
        /// allowed, the user chooses read-only (Yes) or Fail (No, the default button). If read-only
        /// is not allowed, the user is told who holds the lock and the result is Fail.
        /// </summary>
        public LockResultEnum AttemptPanelLock(string strOwner, string strPanelIEN, string strPanelName, bool bAllowReadOnly)
        {
            string strResult;
            strResult = LockPanel(strOwner, strPanelIEN);
            if (strResult == "")
            {
                return LockResultEnum.Success;
            }
            else
            {
                if (bAllowReadOnly)
                {
                    DialogResult AnswerResult = MessageBox.Show("Panel \"" + strPanelName + "\" is currently being edited by " + strResult
                    + ". " + "\n\nWould you like to open the panel in read-only mode?", "Panel locked", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                    if (AnswerResult == DialogResult.Yes)
                    {
                        return LockResultEnum.AllowReadOnly;
                    }
                    else
                    {
                        return LockResultEnum.Fail;
                    }
                }
                else
                {
                    MessageBox.Show("Panel \"" + strPanelName + "\" is currently being edited by " + strResult
                    + ". " + "\n\nPlease try again after this user has finished editing the panel.");
                    return LockResultEnum.Fail;
                }
            }
        }

        /// <summary>
        /// Wraps UnLockPanel and shows an error when the release is not confirmed. The return value
        /// matches UnLockPanel's.
        /// </summary>
        public bool AttemptPanelUnLock(string strOwner, string strPanelIEN, string strPanelName)
        {
            bool bResult;
            bResult = UnLockPanel(strOwner, strPanelIEN);
            if (bResult == true)
            {
                return true;
            }
            else
            {
                MessageBox.Show("A problem was encountered while trying to release the lock on panel \"" + strPanelName
                    + ".\n\nPlease notify tech support of the problem.");
                return false;
            }
        }

        /// <summary>
        /// Unregisters a panel view without closing it: its list entry and registry entry are
        /// removed and its Closed handler is detached, so a later close will not unlock the panel a
        /// second time.
        /// </summary>
        public void UnregisterDPanelView(string PanelID)
        {
            Hashtable SyncTable = Hashtable.Synchronized(Current.Panel_views);

            foreach (DPanelView panelview in SyncTable.Values)
            {
                PnlDocument paneldoc = panelview.Panel;
                if (paneldoc.PanelID == PanelID)
                {
                    RemoveFromOpenList("PNL" + paneldoc.PanelID);

                    Panel_views.Remove(paneldoc);
                    panelview.Closed -= new EventHandler(DPanelViewClosed);
                    
                    // Unlike DPanelViewClosed, which releases the lock whatever the access level,
                    // this path skips the unlock when ShareAccessLevel is "R".
                    if (panelview.ShareAccessLevel != "R")
                    {
                        AttemptPanelUnLock(paneldoc.Owner.ToString(), paneldoc.PanelIEN.ToString(), paneldoc.PanelName);
                    }
                    // SyncTable wraps the same Hashtable that was just modified, so enumeration
                    // must stop here. Continuing the foreach would throw
                    // InvalidOperationException.
                    break;
                }
            }
        }

        /// <summary>
        /// Closes panel views one at a time. Each Close raises DPanelViewClosed, which removes the
        /// entry, so each pass takes the first view and breaks before the changed table is
        /// enumerated again. The counter stops the loop after 500 passes if a close leaves its
        /// entry in place.
        /// </summary>
        public void DPanelViewCloseAll()
        {
            int iSafetyCount = 0;
            while ((Panel_views.Count > 0) && (iSafetyCount++ < 500))
            {
                foreach (DPanelView objView in Panel_views.Values)
                {
                    objView.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// Runs when a registered panel view closes. It drops the registry entry and list item and
        /// releases the panel lock. If the view asked for it, it then marks the panel for
        /// background repopulation and queues that job.
        /// </summary>
        private void DPanelViewClosed(System.Object sender, EventArgs e)
        {
            DPanelView PanelView = (DPanelView)sender;
            
            Panel_views.Remove(PanelView.Panel);
            RemoveFromOpenList("PNL" + PanelView.Panel.PanelID);
            AttemptPanelUnLock(PanelView.Panel.Owner.ToString(), PanelView.Panel.PanelIEN.ToString(), PanelView.Panel.PanelName);

            // Also lets pending UI messages run before the server requests below are made.
            Application.DoEvents();  // This is important, otherwise screen on page will almost always stay blank after the refresh

            // Sets the panel's status to 2 on the server and mirrors AUTO_STATUS "2" in the local
            // panel list grid. It then queues the population job, passing "Y" or "N" from
            // AsyncRepopKeepManual.
            if (PanelView.AsyncRepopOnExit == true)
            {  
                string sRPC;

                sRPC = "BQI SET PANEL STATUS";
                sRPC = sRPC + "^" + PanelView.Panel.Owner.ToString();
                sRPC = sRPC + "^" + PanelView.Panel.PanelIEN.ToString();
                sRPC = sRPC + "^" + "2";
                
                DataTable dtResult = Current.RPMSDataTable(sRPC, "Result");
                if (dtResult.Rows.Count > 0)
                {
                    DataRow drResult = dtResult.Rows[0];
                    // The cast requires RESULT to arrive as an Int32 column; any other column type
                    // throws InvalidCastException.
                    int iResult = (int)drResult["RESULT"];
                    
                    // Updating status in the datagrid local memory table,
                    // given that refresh will not be done at panel open
                    mdiPanelList oPanelList = ((mdiPanelList)DiCareMain.ultraMDIDiCareMain.TabsFromKey("PanelList")[0].Form);
                    DataView dtView = (DataView)oPanelList.ugdPanelList.DataSource;
                    if (dtView != null)
                    {
                        foreach (DataRow drCust in dtView.Table.Rows)
                        {
                            if (iCareUtilities.RowToValStr(drCust, "PANEL_ID") == PanelView.Panel.PanelID.ToString())
                            {
                                drCust["AUTO_STATUS"] = "2";
                                break;
                            }
                        }
                    }
                }

                sRPC = "BQI MANUAL POP";
                sRPC = sRPC + "^" + PanelView.Panel.Owner.ToString();
                sRPC = sRPC + "^" + PanelView.Panel.PanelIEN.ToString();
                sRPC = sRPC + "^" + ((PanelView.AsyncRepopKeepManual == true) ? "Y" : "N");

                // The async result name embeds DUZ, owner and IEN. For example, DUZ 12, owner 12
                // and IEN 5 give "BMX ASYNC RESULT-BACKGROUND PANEL POP-12-12-5".
                int iTaskID = Current.ConnectInfo.RPMSDataTableAsyncQue(sRPC, "BMX ASYNC RESULT-" 
                    + "BACKGROUND PANEL POP-" + Current.ConnectInfo.DUZ + "-" + PanelView.Panel.Owner.ToString() + "-" + PanelView.Panel.PanelIEN.ToString());
            }

            iCareUtilities.UpdateDebugLogText("iCareDocumentManager.DPanelViewClosed was called and view was removed.");
        }

        public void DPanelViewRefresh()
        {
            foreach (DPanelView objView in Panel_views.Values)
            {
                objView.RefreshView();
            }

            System.Diagnostics.Debug.Write("DocManager refreshed all DPanelView views.\n");
        }

        /// <summary>
        /// Keeps the most-recently-used panel list newest first and capped at five. A panel already
        /// in the list is moved to the front under the name passed in.
        /// </summary>
        public void DPanelViewAddtoMRUList(string strPanelID, string strPanelName)
        {
            ListTool tlList = (ListTool)DiCareMain.utbmDiCareMain.Tools["MRUList"];

            if (!tlList.ListToolItems.Exists(strPanelID))
            {
                // With five entries, the loop removes index 4, leaving four, and the insert below
                // brings the list back to five with the new panel at index 0.
                if (tlList.ListToolItems.Count >= 5)
                {
                    for (int tmpC = 5;tmpC <= tlList.ListToolItems.Count; tmpC++) 
                    {
                        tlList.ListToolItems.RemoveAt(tmpC - 1);
                    }
                }
                tlList.ListToolItems.Insert(0, strPanelID, strPanelName);
            }
            else
            {
                // Removing and reinserting moves an existing entry to the front and refreshes its
                // text.
                tlList.ListToolItems.Remove(tlList.ListToolItems[strPanelID]);
                tlList.ListToolItems.Insert(0, strPanelID, strPanelName);
            }
        }

        /// <summary>
        /// Registers a patient view the same way RegisterDPanelView does, but without MRU or lock
        /// handling.
        /// </summary>
        public void RegisterDPatientView(DPatientView patientview, PtDocument ptdoc)
        {
            // At ten open patient views this shows a message and returns without registering. The
            // view is not tracked, and it gets no open-window list entries.
            if (Patient_views.Count >= 10)
            {
                MessageBox.Show("iCare allows a maximum of 10 patient records to be open at once.\n"
                    + "Please close some of the open records before opening a new one.");
                return;
            }

            Patient_views.Add(ptdoc, patientview);
            patientview.Closed += new EventHandler(DPatientViewClosed);

            ListTool tlList = (ListTool)DiCareMain.utbmDiCareMain.Tools["OpenWindowList"];
            ListToolItem tItem;

            foreach (ListToolItem tlItem in tlList.ListToolItems)
            {
                tItem = ((ListTool)patientview.utbmPatientMain.Tools["OpenWindowList"]).ListToolItems.Add(tlItem.Key, tlItem.Text);
                
                switch (tlItem.Key.Substring(0, 3))
                {
                    case "ICM":
                        tItem.Appearance.Image = iCare.Properties.Resources.MAIN.ToBitmap();
                        break;

                    case "PNL":
                        tItem.Appearance.Image = iCare.Properties.Resources.list_16_16;
                        break;

                    case "PAT":
                        tItem.Appearance.Image = iCare.Properties.Resources.PERSON.ToBitmap();
                        break;
                }
            }

            AddtoOpenList("PAT", "Patient: ", ptdoc.DFN.ToString(), ptdoc.PatientName);
            iCareUtilities.UpdateDebugLogText("DPatientView registered successfully with iCareDocumentManager.");
        }

        /// <summary>
        /// Linear search of Patient_views by DFN, returning the first match or null. Unlike the
        /// panel lookup, it enumerates the table directly without a synchronized wrapper.
        /// </summary>
        public DPatientView GetPatientViewByDFN(int intDFN)
        {
            Hashtable SyncTable = Current.Patient_views;
            DPatientView View = null;

            foreach (DPatientView objView in SyncTable.Values)
            {
                PtDocument objDoc = objView.Patient;
                if (objDoc.DFN == intDFN)
                {
                    View = objView;
                    break;
                }
            }
            
            if (View != null)
            {
                return View;    // This patient has already been opened.
            }
            else
            {
                return null;    // This is a new patient and we need to open it.
            }
        }

        /// <summary>
        /// Same close-first-and-break pattern as DPanelViewCloseAll, but without a pass limit. The
        /// loop ends only when every close removes its entry through DPatientViewClosed.
        /// </summary>
        public void DPatientViewCloseAll()
        {
            while (Patient_views.Count > 0)
            {
                foreach (DPatientView PatientView in Patient_views.Values)
                {
                    PatientView.Close();
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the patient's registry entry and its "PAT" + DFN open-window item. No lock is
        /// released here.
        /// </summary>
        private void DPatientViewClosed(System.Object sender, EventArgs e)
        {
            DPatientView PatientView = (DPatientView)sender;

            Patient_views.Remove(PatientView.Patient);
            RemoveFromOpenList("PAT" + PatientView.Patient.DFN.ToString());

            iCareUtilities.UpdateDebugLogText("iCareDocumentManager.DPatientViewClosed was called and view was removed.");
        }

        public void DPatientViewRefresh()
        {
            foreach (DPatientView objView in Patient_views.Values)
            {
                objView.RefreshView();
            }

            System.Diagnostics.Debug.Write("DocManager refreshed all DPatientView views.\n");
        }

        /// <summary>
        /// Opens an extra connection to the same server and namespace for background work. It
        /// returns null when the limit is reached or connecting fails. Event polling is off on the
        /// returned connection, so events keep arriving only on the main one.
        /// </summary>
        public BMXNetConnectInfo AttemptNewConnection(bool bOverrideMaxConnections, IWin32Window objOwner)
        {
            BMXNetConnectInfo tempConnectInfo;
            BMXNetConnectInfo tempCurrentConnectInfo;

            // With MaxConcurrentConnections 3 and three connections counted, 3 + 1 > 3 refuses the
            // request unless bOverrideMaxConnections is true.
            if (((CurrentConnectionCount + 1) > MaxConcurrentConnections) && (bOverrideMaxConnections == false))
            {
                MessageBox.Show(objOwner, "The maximum number of panels that iCare may open at one time is:  " + MaxConcurrentConnections.ToString() + " panels. \n\nPlease wait for the other panels to finish loading, and then try again.",
                    "Maximum panel loading limit reached", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            else
            {
                // Counted before connecting. The catch lowers the count again, but nothing here
                // lowers it on success.
                CurrentConnectionCount++;
                try
                {
                    tempConnectInfo = new BMXNetConnectInfo();
                    tempConnectInfo.ReceiveTimeout = 15 * 60 * 1000;
                    tempCurrentConnectInfo = _current.ConnectInfo;
                    
                    // If the login dialog left access and verify codes in Tag, they are split at
                    // the '\x1C' separator and reused, so the new connection signs in as the same
                    // user. Otherwise the three-argument overload is used.
                    if ((_current.ConnectInfo.Tag != null) && (_current.ConnectInfo.Tag.ToString() != String.Empty)) 
                    {
                        tempConnectInfo.LoadConnectInfo(tempCurrentConnectInfo.MServerAddress, tempCurrentConnectInfo.MServerPort, 
                            BMXNetLib.Piece(_current.ConnectInfo.Tag.ToString(), '\x1C'.ToString(), 1),
                            BMXNetLib.Piece(_current.ConnectInfo.Tag.ToString(), '\x1C'.ToString(), 2),
                            tempCurrentConnectInfo.MServerNameSpace);
                    }
                    else
                    {
                        tempConnectInfo.LoadConnectInfo(tempCurrentConnectInfo.MServerAddress, tempCurrentConnectInfo.MServerPort, tempCurrentConnectInfo.MServerNameSpace);
                    }

                    tempConnectInfo.AppContext = "BQIRPC";
                    tempConnectInfo.EventPollingEnabled = false;

                    return tempConnectInfo;
                }
                catch
                {
                    CurrentConnectionCount--;
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Builds "strRPC^strDFN^strEditType", with "^strEditIEN" appended only when that is
        /// non-empty. For example, "X", "55", "E", "" gives "X^55^E". It returns "" when the server
        /// grants the lock (RESULT 1). Otherwise it returns the server's MESSAGE, or "{Unspecified
        /// Lock Error}" when MESSAGE is empty.
        /// </summary>
        public string LockPatient(string strRPC, string strDFN, string strEditType, string strEditIEN)
        {
            string strTemp;
            DataTable dtTable;

            strTemp = strRPC + "^" + strDFN + "^" + strEditType;
            if (strEditIEN.Length > 0) strTemp = strTemp + "^" + strEditIEN;

            dtTable = Current.RPMSDataTable(strTemp, "LockResult");
            if (dtTable.Rows.Count == 1)
            {
                int LOCK_RESULT = iCareUtilities.RowToValInt(dtTable.Rows[0], "RESULT");
                if (LOCK_RESULT == 1)
                {
                    return "";
                }
                else
                {
                    string LOCK_MESSAGE = iCareUtilities.RowToValStr(dtTable.Rows[0], "MESSAGE");
                    if (LOCK_MESSAGE != "")
                    {
                        return LOCK_MESSAGE;
                    }
                    else
                    {
                        return "{Unspecified Lock Error}";
                    }
                }
            }
            else
            {
                // A reply without exactly one row shows an error and still returns "", which
                // AttemptPatientLock reads as success.
                MessageBox.Show("An invalid response was received from the server when attempting to lock this patient.  Please try again later, or contact technical support.");
                return "";
            }
        }

        /// <summary>
        /// Sends the same request layout as LockPatient, so only the RPC name the caller passes
        /// decides lock versus unlock. True only for one row with RESULT 1; any exception yields
        /// false.
        /// </summary>
        public bool UnLockPatient(string strRPC, string strDFN, string strEditType, string strEditIEN)
        {
            try
            {
                string strTemp;
                DataTable dtTable;

                strTemp = strRPC + "^" + strDFN + "^" + strEditType;
                if (strEditIEN.Length > 0) strTemp = strTemp + "^" + strEditIEN;

                dtTable = Current.RPMSDataTable(strTemp, "LockResult");
                if (dtTable.Rows.Count == 1)
                {
                    int LOCK_RESULT = iCareUtilities.RowToValInt(dtTable.Rows[0], "RESULT");
                    if (LOCK_RESULT == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;   
            }
        }

        /// <summary>
        /// Shows the server's lock message and returns false when the lock is refused; true means
        /// the lock was granted.
        /// </summary>
        public bool AttemptPatientLock(string strRPC, string strDFN, string strEditType, string strEditIEN)
        {
            string strResult;
            strResult = LockPatient(strRPC, strDFN, strEditType, strEditIEN);
            if (strResult == "")
            {
                return true;
            }
            else
            {
                MessageBox.Show(strResult + ". " 
                    + "\n\nPlease try again when this user has finished working on the patient.");
                return false;
            }
        }

        /// <summary>
        /// Wraps UnLockPatient and shows a generic error when the release is not confirmed.
        /// </summary>
        public bool AttemptPatientUnLock(string strRPC, string strDFN, string strEditType, string strEditIEN)
        {
            bool bResult;
            bResult = UnLockPatient(strRPC, strDFN, strEditType, strEditIEN);
            if (bResult == true)
            {
                return true;
            }
            else
            {
                MessageBox.Show("A problem was encountered while trying to release the lock on patient."
                    + "\n\nPlease notify tech support of the problem.");
                return false;
            }
        }
 
	    /// <summary>
	    /// Shuts the application down and never returns, because it ends with Environment.Exit.
	    /// </summary>
	    public void ExitApp()
	    {
            Clipboard.Clear();
            // Views are closed while the connection is still open, so their Closed handlers can
            // still send panel unlock requests.
            CloseAll();
		
		    m_ConnectInfo.UnSubscribeEvent("BQI REFRESH PANEL LIST");
            m_ConnectInfo.UnSubscribeEvent("BQI NOTIFICATION RECEIVED");
            m_ConnectInfo.UnSubscribeEvent("BSDX CALL WORKSTATIONS");
            m_ConnectInfo.EventPollingEnabled = false;

		    if (m_ConnectInfo.Connected == true)
		    {
			    m_ConnectInfo.CloseConnection();
		    }

		    // Force the app to shut down gracefully
		    Environment.Exit(-1);
	    }

	    /// <summary>
	    /// Switches to another server. It confirms if windows are open, then lets the user pick a
	    /// server on a fresh connection object, retrying on error. Only after that succeeds does it
	    /// close all views, retire the old connection and rerun the startup steps on the new one.
	    /// Cancelling the picker leaves the session untouched.
	    /// </summary>
	    public void mnuRPMSServer_Click()
	    {
            DialogResult dlgResult;

            if ((_current.Panel_views.Count + _current.Patient_views.Count) > 0)
            {
                dlgResult = System.Windows.Forms.MessageBox.Show("Are you sure you want close all open windows and exit iCare?", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (dlgResult != DialogResult.OK) return;
            }

            object objPreviousCIAccessInfo = Current.ConnectInfo.Tag;
            // Cleared so only codes captured during this switch end up in Tag. Both cancel paths
            // restore the previous value.
            Current.ConnectInfo.Tag = null;
            bool bRetry = true;
            BMXNetConnectInfo tempConnectInfo = new BMXNetConnectInfo();

            tempConnectInfo.ReceiveTimeout = 15 * 60 * 1000;

            do
            {
                try
                {
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    try
                    {
                        timer.Interval = 1000;
                        timer.Start();
                        timer.Tick += new EventHandler(Timer_Tick);
                        tempConnectInfo.ChangeServerInfo();
                        timer.Stop();
                        bRetry = false;
                    }
                    finally
                    {
                        timer.Stop();
                    }
                }
                catch (Exception e)
                {
                    // Matches the exact text "User cancelled." (with a period). This differs from
                    // the texts checked in mnuRPMSLogin_Click and InitializeApp.
                    if (e.Message == "User cancelled.")
                    {
                        bRetry = false;
                        _current.ConnectInfo.Tag = objPreviousCIAccessInfo;
                        return;
                    }
                    else
                    {
                        if (MessageBox.Show("Unable to connect to RPMS.  " + e.Message, "iCare", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                        {
                            bRetry = true;
                        }
                        else
                        {
                            bRetry = false;
                            _current.ConnectInfo.Tag = objPreviousCIAccessInfo;
                            return;
                        }
                    }
                }
            }
            while (bRetry);

            // As of this point, it has already login against new server, will now start to reset, close panels and reinitialize

            DiCareMain.SaveMRUPanelList();
            // Views are closed while the old connection is still open, so their panel locks are
            // released on the server they came from.
            CloseAll();
     
            _current.m_ConnectInfo.UnSubscribeEvent("BQI REFRESH PANEL LIST");
            _current.m_ConnectInfo.UnSubscribeEvent("BQI NOTIFICATION RECEIVED");
            _current.m_ConnectInfo.UnSubscribeEvent("BSDX CALL WORKSTATIONS");
            _current.m_ConnectInfo.BMXNetEvent -= CDocMgrEventDelegate;
            _current.m_ConnectInfo.EventPollingEnabled = false;

            // Before the swap, Tag on the old object is copied to tempConnectInfo. That carries
            // over any codes frmTest_FormClosing stored there, or null if no login dialog closed
            // with OK during the switch.
            _current.m_ConnectInfo.CloseConnection();

            // Make current connection info the replacement (new) connection info
            tempConnectInfo.Tag = m_ConnectInfo.Tag;
            m_ConnectInfo = tempConnectInfo;

            Application.DoEvents();
                   
            // Uses the default startup path, which runs LoadConnectInfo on the swapped-in object
            // before checking versions and site parameters.
            InitializeApp();

            UserLoginProcessing();

            // The handler detached from the old connection is recreated and attached to the new
            // one before polling and subscriptions resume.
            CDocMgrEventDelegate = new BMXNetConnectInfo.BMXNetEventDelegate(CDocMgrEventHandler);
            m_ConnectInfo.BMXNetEvent += CDocMgrEventDelegate;
            m_ConnectInfo.EventPollingEnabled = true;

            _current.m_ConnectInfo.SubscribeEvent("BQI REFRESH PANEL LIST");
            _current.m_ConnectInfo.SubscribeEvent("BQI NOTIFICATION RECEIVED");
            _current.m_ConnectInfo.SubscribeEvent("BSDX CALL WORKSTATIONS");

            // Refresh Panel List View
            DiCareMain.RefreshView(true, true, true, true);
            
            // Remove filters from navigation controls
            ((mdiPanelList)DiCareMain.ultraMDIDiCareMain.TabFromKey("PanelList").Form).ugdPanelList.Rows.ColumnFilters.ClearAllFilters();  
            ((mdiAlerts)DiCareMain.ultraMDIDiCareMain.TabFromKey("Flags").Form).ugdAlerts.Rows.ColumnFilters.ClearAllFilters();  
            ((mdiCommunityAlerts)DiCareMain.ultraMDIDiCareMain.TabFromKey("CommunityAlerts").Form).ugdCommunityAlerts.Rows.ColumnFilters.ClearAllFilters();

            // Auto-Populate Panels Marked for Auto-Populate @ Login
            DiCareMain.AutoPopulateatLogin();
            DiCareMain.CheckNewNotifications();
	    }

	    /// <summary>
	    /// Signs in again on the current server. The login runs on a new connection object before
	    /// anything is closed, so a cancelled or failed login leaves the running session as it was.
	    /// Unlike the server switch, it does not clear the community alerts filter afterwards.
	    /// </summary>
	    public void mnuRPMSLogin_Click()
	    {
            DialogResult dlgResult;
            if ((_current.Panel_views.Count + _current.Patient_views.Count) > 0)
            {
                dlgResult = System.Windows.Forms.MessageBox.Show("Are you sure you want close all open windows and exit iCare?", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (dlgResult != DialogResult.OK) return;
            }

            object objPreviousCIAccessInfo = Current.ConnectInfo.Tag;
            bool bRetry = true;
            BMXNetConnectInfo tempConnectInfo = new BMXNetConnectInfo();

            tempConnectInfo.ReceiveTimeout = 15 * 60 * 1000;

            do
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                {
                    try
                    {
                        timer.Interval = 1000;
                        timer.Start();
                        timer.Tick += new EventHandler(Timer_Tick);
                        // If a login dialog closes with OK during this call, frmTest_FormClosing
                        // stores the codes on _current.ConnectInfo, which is still the old object.
                        // The Tag copy below carries them over.
                        tempConnectInfo.LoadConnectInfo("", "");
                        timer.Stop();
                        bRetry = false;
                    }
                    catch (Exception e)
                    {
                        // Matches the exact text "User cancelled login."; only this text counts as
                        // a cancel here.
                        if (e.Message == "User cancelled login.")
                        {
                            bRetry = false;
                            _current.ConnectInfo.Tag = objPreviousCIAccessInfo;
                            return;
                        }
                        else
                        {
                            if (MessageBox.Show("Unable to connect to RPMS.  " + e.Message, "iCare", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                            {
                                bRetry = true;
                            }
                            else
                            {
                                bRetry = false;
                                _current.ConnectInfo.Tag = objPreviousCIAccessInfo;
                                return;
                            }
                        }
                    }
                    finally
                    {
                        timer.Stop();
                    }
                }
            }
            while (bRetry);

            // As of this point, it has already logged in against new server, will now start to reset, close panels and reinitialize
            DiCareMain.SaveMRUPanelList();
            CloseAll();

            _current.m_ConnectInfo.UnSubscribeEvent("BQI REFRESH PANEL LIST");
            _current.m_ConnectInfo.UnSubscribeEvent("BQI NOTIFICATION RECEIVED");
            _current.m_ConnectInfo.UnSubscribeEvent("BSDX CALL WORKSTATIONS");
            _current.m_ConnectInfo.BMXNetEvent -= CDocMgrEventDelegate;
            _current.m_ConnectInfo.EventPollingEnabled = false;

            _current.m_ConnectInfo.CloseConnection();

            // Make current connection info the replacement (new) connection info
            tempConnectInfo.Tag = m_ConnectInfo.Tag;
            m_ConnectInfo = tempConnectInfo;

            Application.DoEvents();
            // Passes false for bCreateNewConnection because LoadConnectInfo has already connected
            // this object above.
            InitializeApp(false, true, false);
            UserLoginProcessing();

            CDocMgrEventDelegate = new BMXNetConnectInfo.BMXNetEventDelegate(CDocMgrEventHandler);
            m_ConnectInfo.BMXNetEvent += CDocMgrEventDelegate;
            m_ConnectInfo.EventPollingEnabled = true;

            iCareUtilities.UpdateDebugLogText("SubscribeEvent Call: BQI REFRESH PANEL LIST, DUZ=" + m_ConnectInfo.DUZ + ", DUZ2=" + m_ConnectInfo.DUZ2.ToString());
            m_ConnectInfo.SubscribeEvent("BQI REFRESH PANEL LIST");
            _current.m_ConnectInfo.SubscribeEvent("BQI NOTIFICATION RECEIVED");
            _current.m_ConnectInfo.SubscribeEvent("BSDX CALL WORKSTATIONS");

            // Refresh Panel List View
            DiCareMain.RefreshView(true, true, true, true);

            // Remove filters from navigation controls
            ((mdiPanelList)DiCareMain.ultraMDIDiCareMain.TabFromKey("PanelList").Form).ugdPanelList.Rows.ColumnFilters.ClearAllFilters();
            ((mdiAlerts)DiCareMain.ultraMDIDiCareMain.TabFromKey("Flags").Form).ugdAlerts.Rows.ColumnFilters.ClearAllFilters();

            // Auto-Populate Panels Marked for Auto-Populate @ Login
            DiCareMain.AutoPopulateatLogin();
            DiCareMain.CheckNewNotifications();
	    }

        /// <summary>
        /// Lets the connection change division through a dialog owned by frmCaller, then retitles
        /// the main form with the user name and, when set, the division name.
        /// </summary>
        public void ChangeDivision(Form frmCaller)
        {
            ConnectInfo.ChangeDivision(frmCaller);
            string sTitle = "RPMS iCare - " + ConnectInfo.UserName;

            if (ConnectInfo.DivisionName != null)
            {
                sTitle = sTitle + " - " + ConnectInfo.DivisionName;
            }

            DiCareMain.Text = sTitle;
        }

	    /// <summary>
	    /// Runs the request on the main connection.
	    /// </summary>
	    public DataTable RPMSDataTable(string strSQL, string strTableName)
	    {
		    return RPMSDataTable(strSQL, strTableName, ConnectInfo);
	    }

            /// <summary>
            /// Runs a request on the given connection and logs it with its duration. Any error that
            /// looks like a broken connection shows a notice and ends the process with exit code 1.
            /// Other exceptions are rethrown unchanged to the caller.
            /// </summary>
            public DataTable RPMSDataTable(string strSQL, string strTableName, BMXNetConnectInfo bmxConnectInfo)
	    {
            DataTable dtTable = null;

            // A null result makes the loop send the same request again, so this method never
            // returns null.
            do
		    {
			    try
			    {
                    DateTime mytime = DateTime.Now;
                    iCareUtilities.UpdateDebugLogText("RPC call: " + strSQL);
				    dtTable = bmxConnectInfo.RPMSDataTable(strSQL, strTableName);
				    iCareUtilities.UpdateDebugLogText("Duration for RPC call was " + DateTime.Now.Subtract(mytime));
			    }
			    catch (System.InvalidOperationException SIOe)
			    {
                    SIOe.GetType();
                    // The box has only an OK button, and OK exits the process.
                    if (MessageBox.Show("It appears that the network connection to the server has been broken.  You will need to restart iCare to reestablish a connection.\n\niCare will now close.",
                        "Network connection to server broken", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                    {
                        Environment.Exit(1);
                    }
                    dtTable = RPMSDataTable(strSQL, strTableName, bmxConnectInfo);
			    }
			    catch (System.IO.IOException SIOe)
			    {
				    SIOe.GetType();
				    if (MessageBox.Show("It appears that the network connection to the server has been broken.  You will need to restart iCare to reestablish a connection.\n\niCare will now close.", "Network connection to server broken", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
				    {
					    Environment.Exit(1);
				    }
                    dtTable = RPMSDataTable(strSQL, strTableName, bmxConnectInfo);
			    }
			    catch (Exception E)
			    {
				    // Only messages that mention the library's receive routine count as a broken
				    // connection. Every other exception is rethrown with its original stack.
				    if (E.Message.Contains("BMXNetLib.ReceiveString"))
				    {
					    if (MessageBox.Show("It appears that the network connection to the server has been broken.  You will need to restart iCare to reestablish a connection.\n\niCare will now close.", "Network connection to server broken", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
					    {
						    Environment.Exit(1);
					    }
                        dtTable = null;
				    }
				    else
				    {
					    throw;
				    }
			    }
		    }
		    while (dtTable == null);
            return dtTable;        
	    }


        #region MY CODE
        /// <summary>
        /// Sends a fixed series of preference resets for the signed-in user: four My Patients
        /// definitions with empty parameters, four flag types with one time frame, the default
        /// patient tab and each community alert.
        /// </summary>
        public void ResetUserPrefs()
        {
            DataSet objDataSet = new DataSet();
            
            //Reset My Patients Definition
            string strMyPatPanName = "";
            string strParms = "";
            strMyPatPanName = "MY PATIENTS-DPCP";
            strParms = "";
            // The first request reads "BQI SET USER MY PATIENTS DEF^MY PATIENTS-DPCP^", with an
            // empty parameter piece at the end.
            string sRPC = "BQI SET USER MY PATIENTS DEF^" + strMyPatPanName + "^" + strParms;
            DataTable objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            // DataSet.Tables.Add throws DuplicateNameException for a second table with the same
            // name, so the previous copy is removed first. Copy is added because a DataTable can
            // belong to only one DataSet.
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            strMyPatPanName = "MY PATIENTS-PRIMARY";
            strParms = "";
            sRPC = "BQI SET USER MY PATIENTS DEF^" + strMyPatPanName + "^" + strParms;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            strMyPatPanName = "MY PATIENTS-PRIMARY/SECONDARY";
            strParms = "";
            sRPC = "BQI SET USER MY PATIENTS DEF^" + strMyPatPanName + "^" + strParms;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            strMyPatPanName = "MY PATIENTS-CASE MANAGER";
            strParms = "";
            sRPC = "BQI SET USER MY PATIENTS DEF^" + strMyPatPanName + "^" + strParms;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            
            // Reset Default Alerts Preference)
            string strFlagDefName = "";
	        string strSettings = "";
            // All four flag types receive the same setting string, "TMFRAME=T-1M".
            strFlagDefName = "ABNORMAL LAB";
	        strSettings = "TMFRAME=T-1M";
            sRPC = "BQI SET FLAG PREFS^" + strFlagDefName + "^" + strSettings;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            strFlagDefName = "EMERGENCY ROOM VISIT";
            strSettings = "TMFRAME=T-1M";
            sRPC = "BQI SET FLAG PREFS^" + strFlagDefName + "^" + strSettings;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            strFlagDefName = "UNANTICIPATED ER RETURN";
            strSettings = "TMFRAME=T-1M";
            sRPC = "BQI SET FLAG PREFS^" + strFlagDefName + "^" + strSettings;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            strFlagDefName = "HOSPITAL ADMISSION";
            strSettings = "TMFRAME=T-1M";
            sRPC = "BQI SET FLAG PREFS^" + strFlagDefName + "^" + strSettings;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }


            //Reset default Patient Tab to be the Coversheet

            //get Tab IEN that represents "Cover Sheet"
            DataTable dtTabs = iCareUtilities.RPMSGetGlobalTable("Tabs", false).Copy();
            // The filter runs on a copy, so the table RPMSGetGlobalTable returned keeps its own
            // DefaultView unchanged.
            dtTabs.DefaultView.RowFilter = "TAB_TYPE = 'Patient' AND TAB_NAME = 'Cover Sheet'";
            DataTable dtTabsTemp = dtTabs.DefaultView.ToTable();
            dtTabsTemp.TableName = "Patient Tab Lookup";
            string strTabIEN = string.Empty;
            if (dtTabsTemp.Rows.Count > 0)
            {
                strTabIEN = iCareUtilities.RowToValStr(dtTabsTemp.Rows[0], "IEN");
            }

            strSettings = "";
            // With a Cover Sheet IEN of 8 this sends "BQI SET USER PREFS^S^^^^8". If no such tab
            // exists, the last piece is empty.
            sRPC = "BQI SET USER PREFS^S^^^^" + strTabIEN;
            objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            if (objDataSet.Tables.IndexOf("tmp_UserPrefs") != -1) objDataSet.Tables.Remove("tmp_UserPrefs");
            objDataSet.Tables.Add(objTable.Copy());
            if (objTable.Rows.Count == 1)
            {
                Debug.Assert(objTable.Rows.Count == 1);
                DataRow objDR = objTable.Rows[0];
                int iResult = (int)objDR["RESULT"];
                if (iResult == 1)
                {
                }
            }
            
            //Reset Community Alert Prefs
            sRPC = "BQI GET COMM ALERTS VIEW";
            DataTable dtView = Current.RPMSDataTable(sRPC, "tmp_UserCommAlertPrefs");
            string sDispGroup;
            string sValue;
            string sStatus;

            // RECOMMENDED alerts are switched ON and OPTIONAL ones OFF, each keeping its current
            // TMFRAME. Rows in any other display group are skipped.
            foreach (DataRow dr in dtView.Rows)
            {
                sDispGroup = iCareUtilities.RowToValStr(dr, "DISPLAY_GROUP");

                if (sDispGroup == "RECOMMENDED")
                {
                    sStatus = "ON";
                }
                else if (sDispGroup == "OPTIONAL")
                {
                    sStatus = "OFF";
                }
                else
                {
                    continue;
                }

                sValue = iCareUtilities.RowToValStr(dr, "LABEL");
                strSettings = "TMFRAME=" + iCareUtilities.RowToValStr(dr, "TMFRAME");
                // The two settings are joined by '\x1C', for example "TMFRAME=" + value +
                // separator + "STATUS=ON".
                strSettings = strSettings + '\x1C'.ToString() + "STATUS=" + sStatus;
                sRPC = "BQI SET COMM ALERTS VIEW^" + sValue + "^" + strSettings;
                objTable = Current.RPMSDataTable(sRPC, "tmp_UserPrefs");
            }
        }
        #endregion

	    /// <summary>
	    /// Does nothing outside development mode. Otherwise it closes all views, resets
	    /// preferences, optionally deletes or leaves the user's panels and finally sends the
	    /// last-login request with "@".
	    /// </summary>
	    public void ResetUser()
	    {
		    if (AppMode == AppModeEnum.InDevelopment)
		    {
                CloseAll();
			    ResetUserPrefs();
			    
                DialogResult dlgResult;

                if (PanelsExist() == true)
                {
                    dlgResult = MessageBox.Show("Do you wish to preserve the existing panels you own and are shared with you?",
                        "RPMS iCare", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (!(dlgResult == DialogResult.Yes))
                    {
                        // Runs only when the user answers anything but Yes to keeping the panels.
                        DeletePanels();
                    }               
                }

                string sRPC = "BQI SET LAST LOGIN^@";
                DataTable dtTable = Current.RPMSDataTable(sRPC, "tmp_UserLogin");
		    }
	    }

        /// <summary>
        /// True when the panel list request returns at least one row; errors propagate to the
        /// caller.
        /// </summary>
        private bool PanelsExist()
        {
            try
            {
                bool panelsExist = false;
                string sRPC = "BQI GET PANEL LIST";
                DataTable dtPanelList = Current.RPMSDataTable(sRPC, "tmp_PanelList");

                if (dtPanelList.Rows.Count > 0) panelsExist = true;

                return panelsExist;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes the user's own panels and leaves panels shared with the user. Each panel is
        /// locked first, and a panel whose lock is refused is skipped and reported once at the end.
        /// </summary>
        private void DeletePanels()
        {
            string sRPC;
            DataTable dtPanelList;
            DataTable dtDeletePanel;
            bool bDeniedPanel = false;
            bool bFilteredPanel = false;

            // Repeats whole passes while any owned panel was still used as a filter by another
            // panel. For example, if panel A filters on B, the first pass deletes A and keeps B,
            // and the next pass deletes B.
            do
            {
                bFilteredPanel = false;
                bDeniedPanel = false;

                sRPC = "BQI GET PANEL LIST";
                dtPanelList = Current.RPMSDataTable(sRPC, "tmp_PanelList");

                foreach (DataRow dr in dtPanelList.Rows)
                {
                    if (Current.LockPanel(dr["OWNER"].ToString(), dr["PANEL_IEN"].ToString()) == "")
                    {
                        // OWNER equal to the connection's DUZ means the panel belongs to the user;
                        // any other owner means it is shared with the user.
                        if (dr["OWNER"].ToString() == Current.ConnectInfo.DUZ.ToString())
                        {
                            sRPC = "BQI GET FILTER PANELS";
                            sRPC = sRPC + "^" + dr["OWNER"].ToString();
                            sRPC = sRPC + "^" + dr["PANEL_IEN"].ToString();
                            
                            DataTable dtFilters = Current.RPMSDataTable(sRPC, "FilteredBy").Copy();
                            if (dtFilters.Rows.Count == 0)
                            {
                                sRPC = "BQI DELETE PANEL^";
                                sRPC = sRPC + dr["OWNER"].ToString() + "^";
                                sRPC = sRPC + dr["PANEL_IEN"].ToString();
                                dtDeletePanel = Current.RPMSDataTable(sRPC, "DelPanel");
                            }
                            else
                            {
                                bFilteredPanel = true;
                            }
                        }
                        else
                        {
                            // For a shared panel, only the user's own entry is taken off its share
                            // list, with action "D", and the lock taken above is released.
                            sRPC = "BQI UPDATE SHARE LIST BY PANEL^";
                            sRPC = sRPC + dr["OWNER"].ToString() + "^";
                            sRPC = sRPC + dr["PANEL_IEN"].ToString() + "^";
                            sRPC = sRPC + ConnectInfo.DUZ+ "^";
                            sRPC = sRPC + "D";
                            dtDeletePanel = Current.RPMSDataTable(sRPC, "DelPanel");
                            Current.UnLockPanel(dr["OWNER"].ToString(), dr["PANEL_IEN"].ToString());
                        }
                    }
                    else
                    {
                        // A refused lock does not repeat the pass; it only triggers the message
                        // after the loop.
                        bDeniedPanel = true;
                    }
                }
            }
            while (bFilteredPanel == true);

            if (bDeniedPanel == true)
            {
                MessageBox.Show("One or more panels are currently being edited and cannot be deleted.  \n\nPlease try again later.");
            }
        }

        /// <summary>
        /// Runs after every successful connection. An empty last-login value triggers first-time
        /// setup: preference reset, the preferences wizard and possibly a default panel. Otherwise
        /// it records whether this is the first login today. It always stores the new login and
        /// refreshes menu access.
        /// </summary>
        public void UserLoginProcessing()
        {
            string sRPC;
            DataTable dtTable;

            #region Check Last login Date & see if it's the first login of the day
            sRPC = "BQI GET LAST LOGIN";

            dtTable = Current.RPMSDataTable(sRPC, "tmp_UserLogin");

            DataRow objDR = null;
            string strLastLogin = string.Empty;

            if (dtTable.Rows.Count > 0)
            {
                objDR = dtTable.Rows[0];
                strLastLogin = iCareUtilities.RowToValStr(objDR, "LAST_LOG_DATETIME");
            }

            // Empty when the server returned no rows or an empty LAST_LOG_DATETIME; both count as
            // a first-ever login.
            if (strLastLogin == "")
            {
                //Initial set-up processing
                
                //Reset My Patients Definition
                Current.ResetUserPrefs();
            
                //Display default panel config screen
                DUserAppPrefs dlgUserPrefWiz = new DUserAppPrefs(true);
                DialogResult dlgResult = dlgUserPrefWiz.ShowDialog();
                if (dlgResult == DialogResult.Cancel) 
                {
                    // Cancelling the wizard ends the process; the return is never reached after
                    // ExitApp.
                    _current.ExitApp();
                    return;
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Application.DoEvents();


                //Create default panel
                bool bMyPats = false;
                sRPC = "BQI GET USER MY PATIENTS DEF";
                DataTable dtUserDef = Current.RPMSDataTable(sRPC, "tmp_UserMyPatDef");
                // A default panel is built only when some definition row has both SOURCE_NAME and
                // PARMS filled in.
                foreach (DataRow drMyPats in dtUserDef.Rows)  //to prevent unexpected errors, we must check to make sure that the definition is not empty before...
                {
                    string strSourceName = iCareUtilities.RowToValStr(drMyPats, "SOURCE_NAME");
                    string strParms = iCareUtilities.RowToValStr(drMyPats, "PARMS");

                    if (strSourceName != string.Empty && strParms != string.Empty)
                    {
                        bMyPats = true;
                        break;
                    }
                }

                //....deciding to create default panel
                if (bMyPats)
                {
                    DMsgBox objMsgBox = new DMsgBox("Creating a default 'My Patients' panel\n\nPlease wait...");
                    objMsgBox.Show();
                    Application.DoEvents();

                    // The panel owner is the signed-in user's DUZ.
                    PnlDocument PanelDoc = new PnlDocument( System.Convert.ToInt32(Current.ConnectInfo.DUZ));
                    
                    string sPanelName = "My Patients";
                    int iPanelNumber = 0;
                    // Appends a counter until the name is unique: "My Patients", then "My Patients
                    // (1)", "My Patients (2)" and so on.
                    while (iCareUtilities.UniquePanelName(sPanelName) == false )
                    {
                        iPanelNumber++;
                        sPanelName = "My Patients (" + iPanelNumber + ")";
                    }

                    PanelDoc.PanelName = sPanelName;
                    PanelDoc.PanelDesc = "Default panel based on My Patients definition for " + Current.ConnectInfo.UserName;
                    PanelDoc.SourceType = "Y";
                    PanelDoc.SourceName = "";
                    PanelDoc.AutoPopulateFlag = "@";

                    sRPC = "BQI GET USER MY PATIENTS DEF";
                    dtUserDef = Current.RPMSDataTable(sRPC, "tmp_UserMyPatDef");

                    DataSet objNewDataSet = new DataSet();
                    
                    if (objNewDataSet.Tables.IndexOf("tmp_UserMyPatDef") != -1)
                        objNewDataSet.Tables.Remove("tmp_UserMyPatDef");
                    objNewDataSet.Tables.Add(dtUserDef.Copy());
                    foreach (DataRow objTable1 in objNewDataSet.Tables["tmp_UserMyPatDef"].Rows)
                    {
                        if (iCareUtilities.RowToValStr(objTable1, "PARMS") != "")
                        {
                            // PARMS is split into key=value parts, and only PROV is used. With DUZ
                            // "12", the part "PROV=77" shares the panel with user 77 at "RW";
                            // "PROV=12" or an empty value adds nothing.
                            string[] sArray = iCareUtilities.ParseRPCstring(iCareUtilities.RowToValStr(objTable1, "PARMS"));
                            foreach (string sParm in sArray)
                            {
                                int iEqualPos = sParm.IndexOf("=");
                                // iEqualPos > 0 skips parts with no "=" and parts with an empty
                                // key, such as "=5".
                                if (iEqualPos > 0)
                                {
                                    string sKey = sParm.Substring(0, iEqualPos);
                                    string sValue = sParm.Substring(iEqualPos + 1, sParm.Length - iEqualPos - 1);

                                    switch (sKey)
                                    {
                                        case "PROV":
                                            if ((sValue != "") && (sValue != Current.ConnectInfo.DUZ))
                                            {
                                                // The share list is fetched once, at the first PROV
                                                // that needs it, and reused for later providers.
                                                if (PanelDoc.ShareList == null)
                                                {
                                                    sRPC = "BQI GET SHARE LIST BY PANEL";
                                                    DataTable sharelist = Current.RPMSDataTable(sRPC, "ShareList");
                                                    if (sharelist != null)
                                                    {
                                                        PanelDoc.ShareList = sharelist;
                                                    }
                                                }
                                                DataRow drw = PanelDoc.ShareList.NewRow();
                                                drw["SHARE_DUZ"] = sValue;
                                                drw["SHARE_ACCESS"] = "RW";
                                                PanelDoc.ShareList.Rows.Add(drw);
                                                PanelDoc.IsShareListDirty = true;
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    PanelDoc.IsDefDirty = true;
                    PanelDoc.NeedsPopulate = true;
                    // The panel is saved first so PanelIEN is known for the status request and the
                    // queued population job below.
                    PanelDoc.Save(false, false, true);


                    sRPC = "BQI SET PANEL STATUS";
                    sRPC = sRPC + "^" + PanelDoc.Owner.ToString();
                    sRPC = sRPC + "^" + PanelDoc.PanelIEN.ToString();
                    sRPC = sRPC + "^" + '2'.ToString();
                    DataTable dtResult = Current.RPMSDataTable(sRPC, "Result");
                    if (dtResult.Rows.Count > 0)
                    {
                        DataRow drResult = dtResult.Rows[0];
                        int iResult = (int)drResult["RESULT"];
                    }
                    Current.ConnectInfo.RPMSDataTableAsyncQue("BQI MANUAL POP^" + PanelDoc.Owner + "^" + PanelDoc.PanelIEN + "^N",
                        "BMX ASYNC RESULT-BACKGROUND PANEL POP-" + Current.ConnectInfo.DUZ + "-" + PanelDoc.Owner + "-" + PanelDoc.PanelIEN);

                    // Records the new panel as "owner^IEN" for the main form to open first.
                    FirstPanel  =  PanelDoc.Owner + "^" + PanelDoc.PanelIEN;
                    if (objMsgBox != null) objMsgBox.Dispose();
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else if (objDR != null && (iCareUtilities.RowToValDT(objDR, "LAST_LOG_DATETIME").Date != DateTime.Now.Date))
            {
                // Compares dates only, so a last login earlier the same day counts as not the
                // first of the day.
                DiCareMain.IsFirstLoginForToday = true;
            }
            else
            {
                DiCareMain.IsFirstLoginForToday = false;
            }

            // Runs on every path that reaches this point, so the next login sees this one as the
            // last.
            sRPC = "BQI SET LAST LOGIN^";
            dtTable = Current.RPMSDataTable(sRPC, "tmp_UserLogin");

            #endregion

            DiCareMain.RefreshAvailableMenuItemsBasedonUserAccess();
        }
        /// <summary>
        /// Handles events polled on the main connection. Work that touches forms is passed to them
        /// with BeginInvoke.
        /// </summary>
        private void CDocMgrEventHandler(System.Object obj, BMXNetEventArgs e)
        {
            mdiPanelList objForm;
            bool bMATCHDFN;
            bool bDIRTY;

            if (e.BMXEvent == "BQI REFRESH PANEL LIST")
            {
                iCareUtilities.UpdateDebugLogText("Refresh panel event fired - " + e.BMXParam + DateTime.Now.ToLongTimeString());
                if (DiCareMain != null)
                {
                    if (DiCareMain.ultraMDIDiCareMain.TabsFromKey("PanelList") != null)
                    {
                        objForm = (mdiPanelList)DiCareMain.ultraMDIDiCareMain.TabFromKey("PanelList").Form;
                        bMATCHDFN = false;
                        bDIRTY = false;

                        // The parameter is DUZ followed by "0000" when the whole list for this
                        // user changed. With DUZ "12", "120000" matches.
                        if (e.BMXParam.EndsWith("0000") && (e.BMXParam.Substring(0, e.BMXParam.Length - 4) == Current.ConnectInfo.DUZ))
                        {
                            bMATCHDFN = true;
                        }

                        if (bMATCHDFN == false)
                        {
                            // Otherwise a refresh is scheduled when any row of the panel list has
                            // a PANEL_ID equal to the parameter.
                            DataTable grid = ((DataView)objForm.ugdPanelList.DataSource).Table;
                            foreach (DataRow dr in grid.Rows)
                            {
                                if (iCareUtilities.RowToValStr(dr, "PANEL_ID") == e.BMXParam)
                                {
                                    bDIRTY = true;
                                }
                            }
                        }

                        if ((bDIRTY == true) || (bMATCHDFN == true))
                        {
                            // BeginInvoke queues the refresh on the panel list form's thread and
                            // returns without waiting.
                            RefreshPanelListDelegate delRefreshPanelList = new RefreshPanelListDelegate(RefreshPanelList);
                            objForm.BeginInvoke(delRefreshPanelList);
                        }
                    }
                }
            }

            //Process New Message Notification
            if (e.BMXEvent == "BQI NOTIFICATION RECEIVED")
            {
                string str = e.BMXParam;
                // The parameter is "recipient~text". For example, "12~New item" gives recipient
                // "12" and message "New item", and only the recipient whose DUZ matches is
                // notified.
                string strInstr = BMXNetLib.Piece(e.BMXParam, "~", 1);
                string strMsg = BMXNetLib.Piece(e.BMXParam, "~", 2);
                if (strInstr == Current.ConnectInfo.DUZ)
                {
                    if (DiCareMain != null)
                    {
                        //Adding delegate to invoke asynch
                        NewNotificationDelegate delegateEvent = new NewNotificationDelegate(DisplayNotificationToast);
                        DiCareMain.BeginInvoke(delegateEvent, new Object[] { strMsg });
                    }
                }
            }

            //Process Workstation Report Call Event
            if (e.BMXEvent == "BSDX CALL WORKSTATIONS")
            {
                //Send Workstation Report data back to server
                string strReport = "";
                // The reply is "user~form~version~count", built from the user name, the main
                // form's ToString, the product version and the number of open panel views.
                string strSep = "~";

                strReport = strReport + m_ConnectInfo.UserName + strSep;
                strReport = strReport + DiCareMain.ToString() + strSep;  //object identifier
                strReport = strReport + Application.ProductVersion + strSep;
                strReport = strReport + Panel_views.Count.ToString();

                m_ConnectInfo.RaiseEvent("BSDX WORKSTATION REPORT", strReport, true);
            }

            //Process Admin User Message Call Event
            if (e.BMXEvent == "BSDX ADMIN MESSAGE")
            {
                string strMessage = e.BMXParam;
                ShowAdminMsgDelegate delegateEvent = new ShowAdminMsgDelegate(ShowAdminMsg);
            }

            //Process Admin User System Shutdown Event
            if (e.BMXEvent == "BSDX ADMIN SHUTDOWN")
            {
                string strMessage = e.BMXParam;
                CloseAllDelegate delegateEvent = new CloseAllDelegate(CloseAll);
            }
        }

        private delegate void RefreshPanelListDelegate();

        private void RefreshPanelList()
        {
            DiCareMain.RefreshView(true, false, false, false);
        }
        /// <summary>
        /// Callback for a clicked toast. It focuses the first open DNotifications form, or asks the
        /// main form to show notifications when none is open.
        /// </summary>
        private static void ToastSelect(object sender, ToastSelectEventArgs args)
        {
            //Loop thru all open forms and put an instance of DNotifications in focus.  
            //If none available, create a new instance and put in focus.
            bool bNotificationsFormInstanceExists = false;

            foreach (Form frmNotifications in Application.OpenForms)
            {
                if (frmNotifications.GetType() == typeof(DNotifications))
                {
                    bNotificationsFormInstanceExists = true;
                    frmNotifications.Focus();
                    break;
                }
            }

            if (!bNotificationsFormInstanceExists)
            {
                DiCareMain.ShowNotifications();
            }
        }

        private delegate void NewNotificationDelegate(string strMsg);

        /// <summary>
        /// Shows a toast only when the main form exists and has a window handle. Otherwise the
        /// message is dropped.
        /// </summary>
        private void DisplayNotificationToast(string strMsg)
        {
            bool bValidDcMain;

            if (DiCareMain != null)
            {
                System.IntPtr objhdl = DiCareMain.Handle;   // Keep this instruction, otherwise DcMain.Handle.Equals(System.IntPtr.Zero), will always fail...
                // Reading Handle on the line above creates the window handle when it does not
                // exist yet, so this check sees a real handle.
                bValidDcMain = !(DiCareMain.Handle.Equals(System.IntPtr.Zero));
            }
            else
            {
                bValidDcMain = false;
            }
            if (!bValidDcMain)
                return;

            DToast oDialog = new DToast();
            // ShowToast is called statically with ToastSelect as the click callback.
            DToast.ShowToast(strMsg,null,ToastSelect);
        
        }
        
        private delegate void ShowAdminMsgDelegate(string sMsg);
        
        private void ShowAdminMsg(string sMsg)
        {
            MessageBox.Show(sMsg, "Message from Scheduling/iCare Administrator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        
    }
}
