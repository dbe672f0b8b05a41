using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalvoZa.BMXNet;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static GalvoZa.iCare.Tests.ProgramFixture;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// The session jobs (jobs 1-5 in the README, "What the tests cover") run through the main window's menus and the
    /// server's events, checked on screen and on the stand-in server. Every change of login ends
    /// signed on as mary with the panel list shown.
    /// </summary>
    [Collection("Program")]
    public class SessionJobsTests
    {
        #region Helpers
        /// <summary>The tool items on a window's own strips (not on the windows it holds).</summary>
        private static System.Collections.Generic.IEnumerable<ToolStripItem> ControlItems(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is Form) continue;
                ToolStrip strip = child as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem i in Items(strip.Items)) yield return i;
                }
                foreach (ToolStripItem i in ControlItems(child)) yield return i;
            }
        }

        private static ToolStripItem[] MenuItems(Control form)
        {
            return ControlItems(form).ToArray();
        }

        /// <summary>Clicks a main-window menu item (on the UI thread, without waiting); the returned check says whether the click's work has ended.</summary>
        private static Func<bool> BeginMenu(string key)
        {
            return Begin(MainWindow, () => MenuItems(MainWindow).First(i => i.Name == key && i.Tag is ToolBase && i.Enabled).PerformClick());
        }

        /// <summary>Opens the menus in turn (so the list tool's items are built, as when a person opens them) and clicks the list item with the key.</summary>
        private static void ClickListItem(Form form, string key, params string[] menus)
        {
            OnUi(form, () =>
            {
                System.Collections.Generic.List<ToolStripDropDownItem> opened = new System.Collections.Generic.List<ToolStripDropDownItem>();
                foreach (string menu in menus)
                {
                    ToolStripDropDownItem dd = (ToolStripDropDownItem)(opened.Count == 0 ? MenuItems(form) : Items(opened.Last().DropDownItems))
                        .FirstOrDefault(i => i.Name == menu && i.Tag is ToolBase);
                    Assert.True(dd != null, form.Name + " has no menu " + menu);
                    dd.ShowDropDown();
                    opened.Add(dd);
                }
                ToolStripItem item = Items(opened.Last().DropDownItems).FirstOrDefault(i => i.Name == key);
                Assert.True(item != null, menus.Last() + " has no " + key + ": " + string.Join(",", Items(opened.Last().DropDownItems).Select(i => i.Name)));
                for (int i = opened.Count - 1; i >= 0; i--)
                {
                    opened[i].HideDropDown();
                }
                item.PerformClick();
            });
        }

        private static string[] ListKeys(string tool)
        {
            return OnUi(MainWindow, () => ((ListTool)MainWindow.utbmDiCareMain.Tools[tool]).ListToolItems.Select(i => i.Key).ToArray());
        }

        /// <summary>Answers the next login dialog; null codes cancel it.</summary>
        private static void SignOn(string access, string verify)
        {
            DLoginInfo login = WaitForForm<DLoginInfo>(60, f => f.Visible);
            // The program hooks the dialog's closing on a one-second timer to keep the codes.
            Thread.Sleep(1500);
            OnUi(login, () =>
            {
                login.AccessCode = access ?? "";
                login.VerifyCode = verify ?? "";
                login.DialogResult = access == null ? DialogResult.Cancel : DialogResult.OK;
            });
            WaitUntil(() => !OpenForms().Contains(login), 30);
        }

        /// <summary>Fills in the server dialog with this address and port and presses OK.</summary>
        private static void ServerDialog(int port)
        {
            Form dlg = WaitForForm<Form>(60, f => f.GetType().Name == "DServerInfo" && f.Visible);
            Thread.Sleep(1500);
            OnUi(dlg, () =>
            {
                dlg.Controls.OfType<TextBox>().First().Text = "127.0.0.1";
                dlg.Controls.OfType<NumericUpDown>().First().Value = port;
                dlg.DialogResult = DialogResult.OK;
            });
            WaitUntil(() => !OpenForms().Contains(dlg), 30);
        }

        private static bool Ask(Func<bool> done)
        {
            return NoMessageBox() || done();
        }

        /// <summary>Answers the "close all open windows" question when the program asks it.</summary>
        private static void ConfirmCloseAll()
        {
            WaitUntil(() => OpenForms().Any(f => f is DLoginInfo && f.Visible) || MessageBoxForm() != null, 60);
            if (MessageBoxForm() != null)
            {
                Assert.Contains("close all open windows", Answer("OK"));
            }
        }

        private static string[] PanelNames()
        {
            return OnUi(MainWindow, () =>
            {
                mdiPanelList list = (mdiPanelList)MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Form;
                return list.ugdPanelList.Rows.Cast<UltraGridRow>().Select(r => r.Cells["PANEL_NAME"].Value.ToString()).ToArray();
            });
        }

        /// <summary>Signs on again as mary through File, RPMS Login, and checks the main window is back with her panel list.</summary>
        private static void BackToMary()
        {
            if (OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.DUZ) == "1" && OpenForms().All(f => !(f is DLoginInfo)))
            {
                return;
            }
            Func<bool> done = BeginMenu("RPMS Login");
            ConfirmCloseAll();
            SignOn("mary", "mary123");
            WaitUntil(() => Ask(done), 120);
            AssertMary();
        }

        private static void AssertMary()
        {
            Assert.Equal("1", OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.DUZ));
            Assert.StartsWith("RPMS iCare - MANAGER,MARY - DEMO HEALTH CENTER", OnUi(MainWindow, () => MainWindow.Text));
            Assert.Contains("Diabetes Clinic", PanelNames());
        }

        private static DateTime LastLogin()
        {
            object v = Rpc("BQI GET LAST LOGIN").Rows[0]["LAST_LOG_DATETIME"];
            Assert.True(v is DateTime, "LAST_LOG_DATETIME is " + v.GetType().Name + " '" + v + "'");
            return (DateTime)v;
        }

        /// <summary>File, Change Division: picks the division in the dialog.</summary>
        private static void ChangeDivision(string duz2)
        {
            Func<bool> done = BeginMenu("Change Division");
            Form div = WaitForForm<Form>(60, f => f.GetType().Name == "DDivision" && f.Visible);
            OnUi(div, () =>
            {
                div.Controls.OfType<ComboBox>().First().SelectedValue = duz2;
                div.DialogResult = DialogResult.OK;
            });
            WaitUntil(() => Ask(done), 60);
        }

        private static BMXNetConnectInfo Side(string access, string verify)
        {
            BMXNetConnectInfo ci = new BMXNetConnectInfo();
            ci.LoadConnectInfo("127.0.0.1", OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.MServerPort), access, verify, "");
            ci.AppContext = "BQIRPC";
            return ci;
        }

        private static DPanelView FindView(int owner, int ien)
        {
            return OpenForms().OfType<DPanelView>().FirstOrDefault(v => !v.IsDisposed && v.Panel.Owner == owner && v.Panel.PanelIEN == ien);
        }

        private static void WaitIdle(DPanelView v)
        {
            WaitUntil(() => OnUi(v, () => v.Visible && !Get<System.ComponentModel.BackgroundWorker>(v, "bw1").IsBusy), 60);
            OnUi(v, () => Application.DoEvents());
        }
        #endregion

        [Fact]
        public void Job01_SignOnAgainRecordsTheLoginAndShowsTheMainWindow()
        {
            DateTime before = LastLogin();
            Thread.Sleep(50);
            Func<bool> done = BeginMenu("RPMS Login");
            ConfirmCloseAll();
            SignOn("mary", "mary123");
            // The splash shows the steps of the sign-on while it runs.
            DSplash splash = null;
            WaitUntil(() => (splash = OpenForms().OfType<DSplash>().FirstOrDefault()) != null || done(), 60);
            WaitUntil(() => Ask(done), 120);
            AssertMary();
            Assert.True(splash == null || splash.IsDisposed);
            Assert.Equal("BQIRPC", OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.AppContext));
            Assert.False(OnUi(MainWindow, () => MainWindow.IsFirstLoginForToday));
            Assert.Contains("ICM", ListKeys("OpenWindowList"));
            DateTime after = LastLogin();
            Assert.True(after > before, "BQI SET LAST LOGIN did not reach the server");
            Assert.True(after > DateTime.Now.AddMinutes(-2));
        }

        [Fact]
        public void Job02_FirstLoginRunsTheSetupWizardAndMakesAMyPatientsPanel()
        {
            try
            {
                Func<bool> done = BeginMenu("RPMS Login");
                ConfirmCloseAll();
                SignOn("carol", "carol123");
                DUserAppPrefs wizard = WaitForForm<DUserAppPrefs>(60, f => f.Visible);
                Button next = Get<Button>(wizard, "ubtnNext");
                OnUi(wizard, () => next.PerformClick());
                Assert.Equal("Define My Patients", OnUi(wizard, () => Get<Infragistics.Win.UltraWinTabControl.UltraTabControl>(wizard, "utbcUserPrefs").SelectedTab.Key));
                OnUi(wizard, () => Get<CheckBox>(wizard, "chkDPCP").Checked = true);
                // A click on the provider list loads it and picks the user herself (Mono's combo, while empty, raises its DropDown without dropping it down).
                ComboBox prov = Get<ComboBox>(wizard, "cboDPCPProv");
                OnUi(prov, () => MouseClick(prov));
                WaitUntil(() => OnUi(prov, () => prov.Text) == "CLERK,CAROL", 30);
                OnUi(prov, () => prov.SelectedIndex = prov.FindStringExact("PROVIDER,PAUL"));
                for (int i = 0; i < 3 && OpenForms().Contains(wizard); i++)
                {
                    Begin(wizard, () => next.PerformClick());
                    int step = i;
                    WaitUntil(() => Ask(() => !OpenForms().Contains(wizard) || OnUi(wizard, () => step < 2 ? next.Text == (step == 0 ? "Next >>" : "Finish") : true)), 30);
                }
                WaitUntil(() => Ask(done), 120);

                // The server kept the wizard's choice and the new panel, and the sign-on date.
                Assert.Equal("3", OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.DUZ));
                Assert.Equal("PROV=2", Rpc("BQI GET USER MY PATIENTS DEF").Select("SOURCE_NAME = 'MY PATIENTS-DPCP'")[0]["PARMS"]);
                Assert.Equal("TMFRAME=T-1M", Rpc("BQI GET FLAG PREFS").Select("SOURCE_NAME = 'ABNORMAL LAB'")[0]["PARMS"]);
                Assert.NotEqual(DBNull.Value, Rpc("BQI GET LAST LOGIN").Rows[0]["LAST_LOG_DATETIME"]);
                DataRow[] mine = Rpc("BQI GET PANEL LIST").Select("OWNER = 3 AND PANEL_NAME = 'My Patients'");
                Assert.Single(mine);
                Assert.Equal("3^" + mine[0]["PANEL_IEN"], OnUi(MainWindow, () => iCareDocumentManager.Current.FirstPanel));
                Assert.Equal("Y", mine[0]["SOURCE_TYPE"]);
                // Its background population fills it with the patients of her definition (paul's DPCP patients), on the server and in her panel list.
                WaitUntil(() => string.Join(",", Rpc("BQI GET DFN LIST BY PANEL^3^" + mine[0]["PANEL_IEN"]).Rows.Cast<DataRow>().Select(r => (int)r["DFN"]).OrderBy(d => d)) == "2,4,6", 30);
                WaitUntil(() => OnUi(MainWindow, () => ((mdiPanelList)MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Form).ugdPanelList.Rows.Cast<UltraGridRow>()
                    .Any(r => r.Cells["PANEL_NAME"].Value.ToString() == "My Patients" && r.Cells["TOTAL_PATIENTS"].Value.ToString() == "3")), 30);
                // On screen: carol's title and her starter panel in the panel list.
                Assert.StartsWith("RPMS iCare - CLERK,CAROL - DEMO FIELD CLINIC", OnUi(MainWindow, () => MainWindow.Text));
                Assert.Contains("My Patients", PanelNames());
                Assert.DoesNotContain("Diabetes Clinic", PanelNames());
            }
            finally
            {
                BackToMary();
            }
        }

        [Fact]
        public void Job03_ChangeServerThenDivision()
        {
            int port = OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.MServerPort);
            BMXNetConnectInfo old = OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo);
            Func<bool> done = BeginMenu("RPMS Server");
            WaitUntil(() => OpenForms().Any(f => f.GetType().Name == "DServerInfo" || f.GetType().Name == "MessageBoxForm"), 60);
            if (MessageBoxForm() != null) Answer("OK");
            ServerDialog(port);
            SignOn("mary", "mary123");
            // The new connection signs on again while the program starts over on it.
            SignOn("mary", "mary123");
            WaitUntil(() => Ask(done), 120);
            AssertMary();
            Assert.NotSame(old, OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo));
            Assert.False(old.Connected);

            ChangeDivision("2");
            try
            {
                Assert.StartsWith("RPMS iCare - MANAGER,MARY - DEMO FIELD CLINIC", OnUi(MainWindow, () => MainWindow.Text));
                Assert.Equal("2", OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.DUZ2));
            }
            finally
            {
                ChangeDivision("1");
            }
            Assert.StartsWith("RPMS iCare - MANAGER,MARY - DEMO HEALTH CENTER", OnUi(MainWindow, () => MainWindow.Text));
        }

        [Fact]
        public void Job04_SwitchWindowsAndReopenARecentPanel()
        {
            mdiPanelList list = OnUi(MainWindow, () => (mdiPanelList)MainWindow.ultraMDIDiCareMain.TabFromKey("PanelList").Form);
            DPanelView view = FindView(1, 2);
            if (view == null)
            {
                // Selected in the panel list and opened with its Open tool, as a person does.
                OnUi(list, () =>
                {
                    list.ugdPanelList.Selected.Rows.Clear();
                    list.ugdPanelList.Rows.Cast<UltraGridRow>().First(r => r.Cells["PANEL_NAME"].Value.ToString() == "Women over 40").Selected = true;
                    MenuItems(list).First(i => i.Name == "Open" && i.Tag is ToolBase).PerformClick();
                });
                WaitUntil(() => (view = FindView(1, 2)) != null, 60);
            }
            WaitIdle(view);
            string id = view.Panel.PanelID;
            Assert.Contains("PNL" + id, ListKeys("OpenWindowList"));
            Assert.Equal(id, ListKeys("MRUList")[0]);
            // From the main window's Window menu, the panel comes forward again.
            Form flags = OnUi(MainWindow, () => MainWindow.ultraMDIDiCareMain.TabFromKey("Flags").Form);
            OnUi(MainWindow, () => MainWindow.ultraMDIDiCareMain.TabFromKey("Flags").Activate());
            Assert.NotSame(view, OnUi(MainWindow, () => MainWindow.ActiveMdiChild));
            ClickListItem(MainWindow, "PNL" + id, "Window");
            WaitUntil(() => OnUi(MainWindow, () => MainWindow.ActiveMdiChild) == view, 30);
            // The panel's own Window list leads back to the main window's tab it left (Flags).
            ClickListItem(view, "ICM", "Window");
            WaitUntil(() => OnUi(MainWindow, () => MainWindow.ActiveMdiChild) == flags, 30);

            // Closed, it leaves the open-window list and stays in the recent panels, which reopen it.
            OnUi(view, () => view.Close());
            WaitUntil(() => !ListKeys("OpenWindowList").Contains("PNL" + id), 30);
            ClickListItem(MainWindow, id, "File", "Recent Panels");
            DPanelView again = null;
            WaitUntil(() => (again = FindView(1, 2)) != null, 60);
            WaitIdle(again);
            Assert.NotSame(view, again);
            Assert.Contains("PNL" + id, ListKeys("OpenWindowList"));
            Assert.Equal(Rpc("BQI GET PANEL LIST").Select("PANEL_ID = '" + id + "'")[0]["TOTAL_PATIENTS"], OnUi(again, () => again.Panel.PatientList.Rows.Count));
            OnUi(again, () => again.Close());
        }

        [Fact]
        public void Job05_ServerEventsRefreshThePanelListShowANotificationAndAnswerTheWorkstationCall()
        {
            BMXNetConnectInfo paul = Side("paul", "paul123");
            string report = null;
            try
            {
                // paul shares a panel with mary: the server's BQI REFRESH PANEL LIST brings it into her list.
                Assert.DoesNotContain("SJ Clinic Roster", PanelNames());
                Assert.Equal(1, paul.RPMSDataTable("BQI UPDATE SHARE LIST BY PANEL^2^90^1^^R^^^", "R").Rows[0]["RESULT"]);
                WaitUntil(() => PanelNames().Contains("SJ Clinic Roster"), 30);
                Assert.Equal(1, paul.RPMSDataTable("BQI UPDATE SHARE LIST BY PANEL^2^90^1^D", "R").Rows[0]["RESULT"]);
                WaitUntil(() => !PanelNames().Contains("SJ Clinic Roster"), 30);

                // A notification for mary shows a toast; clicking it opens the notifications window.
                int seen = DToast.History.Count;
                paul.RaiseEvent("BQI NOTIFICATION RECEIVED", "1~Lab results ready for ADAMS,ALICE", false);
                paul.RaiseEvent("BQI NOTIFICATION RECEIVED", "2~Only for paul", false);
                DToast toast = WaitForForm<DToast>(30, f => f.Visible);
                Assert.Equal("Lab results ready for ADAMS,ALICE", OnUi(toast, () => Get<Label>(toast, "lblMessage").Text));
                Thread.Sleep(1500);
                Assert.Equal(seen + 1, DToast.History.Count);
                OnUi(toast, () => Get<Label>(toast, "lblMessage").GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Get<Label>(toast, "lblMessage"), new object[] { EventArgs.Empty }));
                DNotifications notes = WaitForForm<DNotifications>(30, f => f.Visible);
                Assert.Equal("Lab results ready for ADAMS,ALICE", OnUi(notes, () => Get<ListView>(notes, "lvNotifications").Items[0].SubItems[1].Text));
                OnUi(notes, () => notes.Close());

                // A workstation call is answered with a report of this session.
                paul.SubscribeEvent("BSDX WORKSTATION REPORT");
                paul.BMXNetEvent += (s, e) =>
                {
                    if (e.BMXEvent == "BSDX WORKSTATION REPORT") report = e.BMXParam;
                };
                paul.EventPollingEnabled = true;
                paul.RaiseEvent("BSDX CALL WORKSTATIONS", "", false);
                WaitUntil(() => report != null, 30);
                string[] parts = report.Split('~');
                Assert.Equal("MANAGER,MARY", parts[0]);
                Assert.Equal(Rpc("BQI GET TABLE^Version Info").Rows[0]["GUI_TEST_VERSION"], parts[2]);
                Assert.Equal(OnUi(MainWindow, () => iCareDocumentManager.Current.Panel_views.Count).ToString(), parts[3]);
            }
            finally
            {
                paul.RPMSDataTable("BQI UPDATE SHARE LIST BY PANEL^2^90^1^D", "R");
                paul.CloseConnection();
            }
        }

        [Fact]
        public void SignOnRules_CancelWrongCodeAndVersionMismatch()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            int port = OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.MServerPort);
            BMXNetConnectInfo old = OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo);

            // Cancelling the login dialog of a change of login keeps the session as it was.
            Func<bool> done = BeginMenu("RPMS Login");
            ConfirmCloseAll();
            SignOn(null, null);
            WaitUntil(() => Ask(done), 60);
            Assert.Same(old, OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo));

            // A wrong access code is refused by the server; Retry asks again, Cancel keeps the session.
            done = BeginMenu("RPMS Login");
            SignOn("mary", "wrong");
            Assert.Contains("Not a valid ACCESS CODE/VERIFY CODE pair", Answer("Retry"));
            SignOn("nobody", "mary123");
            Assert.StartsWith("Unable to connect to RPMS.", Answer("Cancel"));
            WaitUntil(() => Ask(done), 60);
            Assert.Same(old, OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo));
            AssertMary();

            // A server expecting another client version: the user is asked, picks another server
            // (this one), and a sign-on cancelled on the way is asked about before it is retried.
            string other = Path.Combine(Path.GetTempPath(), "sj-server-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(other);
            foreach (string f in new[] { "RpmsServer.exe", "GalvoZa.BMXNet.dll" })
            {
                File.Copy(Path.Combine(dir, f), Path.Combine(other, f));
            }
            File.WriteAllText(Path.Combine(other, "RpmsData.txt"), File.ReadAllText(Path.Combine(dir, "RpmsData.txt"))
                .Replace("1.0|1.0.0.0|1.0.0.0", "1.0|9.9.9.9|1.0.0.0"));
            int otherPort;
            Process server = StartServer(other, out otherPort);
            try
            {
                done = BeginMenu("RPMS Server");
                ServerDialog(otherPort);
                SignOn("mary", "mary123");
                SignOn(null, null);
                Assert.Contains("iCare requires that you sign on to continue", Answer("No"));
                SignOn("mary", "mary123");
                string msg = Answer("Yes");
                Assert.Contains("The version that the server is expecting is: 9.9.9.9", msg);
                Assert.Contains("Would you like to connect to a different RPMS server?", msg);
                ServerDialog(port);
                SignOn("mary", "mary123");
                SignOn("mary", "mary123");
                WaitUntil(() => Ask(done), 120);
                Assert.Equal(port, OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.MServerPort));
                AssertMary();
            }
            finally
            {
                File.WriteAllLines(Path.Combine(dir, "BMXNet.settings"), new[] { "Address=127.0.0.1", "Port=" + port, "NameSpace=" });
                try
                {
                    server.Kill();
                }
                catch (InvalidOperationException)
                {
                }
                Directory.Delete(other, true);
            }
        }
    }
}
