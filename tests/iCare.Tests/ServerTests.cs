using System;
using System.Data;
using System.Threading;
using GalvoZa.BMXNet;
using Xunit;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// The program's server session against a second session (PROVIDER,PAUL) on the stand-in
    /// server: panel locks, events and an async call.
    /// </summary>
    [Collection("Program")]
    public class ServerTests
    {
        private readonly ProgramFixture m_fixture;

        public ServerTests(ProgramFixture fixture)
        {
            m_fixture = fixture;
        }

        private BMXNetConnectInfo SignOnPaul()
        {
            BMXNetConnectInfo paul = new BMXNetConnectInfo();
            paul.LoadConnectInfo("127.0.0.1", m_fixture.Port, "paul", "paul123", "");
            paul.AppContext = "BQIRPC";
            return paul;
        }

        [Fact]
        public void PanelLockHeldByAnotherSessionIsRefusedUntilReleased()
        {
            BMXNetConnectInfo paul = SignOnPaul();
            try
            {
                Assert.Equal(1, Convert.ToInt32(paul.RPMSDataTable("BQI LOCK PANEL^1^2", "L").Rows[0]["RESULT"]));
                DiCareMain main = ProgramFixture.MainWindow;
                Assert.Equal("PROVIDER,PAUL", ProgramFixture.OnUi(main, () => iCareDocumentManager.Current.LockPanel("1", "2")));
                paul.RPMSDataTable("BQI UNLOCK PANEL^1^2", "L");
                Assert.Equal("", ProgramFixture.OnUi(main, () => iCareDocumentManager.Current.LockPanel("1", "2")));
                Assert.True(ProgramFixture.OnUi(main, () => iCareDocumentManager.Current.UnLockPanel("1", "2")));
            }
            finally
            {
                paul.CloseConnection();
            }
        }

        [Fact]
        public void RaisedEventReachesTheOtherSessionAndAsyncResultIsAnnouncedThenFetched()
        {
            BMXNetConnectInfo paul = SignOnPaul();
            try
            {
                string received = null;
                ManualResetEvent got = new ManualResetEvent(false);
                paul.BMXNetEvent += (s, e) =>
                {
                    if (e.BMXEvent == "PAUL TEST EVENT" || e.BMXEvent == "PAUL ASYNC")
                    {
                        received = e.BMXEvent + "|" + e.BMXParam;
                        got.Set();
                    }
                };
                paul.SubscribeEvent("PAUL TEST EVENT");
                paul.SubscribeEvent("PAUL ASYNC");
                paul.EventPollingEnabled = true;

                ProgramFixture.OnUi(ProgramFixture.MainWindow, () => iCareDocumentManager.Current.ConnectInfo.RaiseEvent("PAUL TEST EVENT", "2^1", false));
                Assert.True(got.WaitOne(15000));
                Assert.Equal("PAUL TEST EVENT|2^1", received);

                got.Reset();
                int task = paul.RPMSDataTableAsyncQue("BQI GET PANEL LIST", "PAUL ASYNC");
                Assert.True(got.WaitOne(15000));
                string[] parts = received.Split('|')[1].Split('~');
                Assert.Equal(task.ToString(), parts[0]);
                DataTable panels = paul.RPMSDataTableAsyncGet(parts[1], "Panels");
                Assert.True(panels.Rows.Count > 0);
                paul.EventPollingEnabled = false;
            }
            finally
            {
                paul.CloseConnection();
            }
        }
    }
}
