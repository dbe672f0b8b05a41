// Stand-in for the broker client library's BMXNetConnectInfo: sign-on, RPC calls returning typed tables, events.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace GalvoZa.BMXNet
{
    /// <summary>
    /// One broker session. Server address, port and namespace come from BMXNet.settings beside
    /// the program (Address=, Port=, NameSpace= lines; defaults 127.0.0.1 and 9260).
    /// </summary>
    public class BMXNetConnectInfo
    {
        public delegate void BMXNetEventDelegate(object sender, BMXNetEventArgs e);

        public event BMXNetEventDelegate BMXNetEvent;

        private const string SettingsFileName = "BMXNet.settings";
        private BMXNetLib m_lib = new BMXNetLib();
        private string m_address;
        private int m_port;
        private string m_nameSpace;
        private string m_duz;
        private string m_duz2;
        private string m_userName;
        private string m_divisionName;
        private string m_appContext;
        private volatile bool m_pollingEnabled;
        private Thread m_pollThread;

        public BMXNetConnectInfo()
        {
            LoadSettings();
        }

        public object Tag { get; set; }

        public int ReceiveTimeout
        {
            get { return m_lib.ReceiveTimeout; }
            set { m_lib.ReceiveTimeout = value; }
        }

        public bool Connected
        {
            get { return m_lib.Connected && m_duz != null; }
        }

        public BMXNetLib bmxNetLib
        {
            get { return m_lib; }
        }

        public string MServerAddress
        {
            get { return m_address; }
        }

        public int MServerPort
        {
            get { return m_port; }
        }

        public string MServerNameSpace
        {
            get { return m_nameSpace; }
        }

        public string DUZ
        {
            get { return m_duz; }
        }

        public string DUZ2
        {
            get { return m_duz2; }
        }

        public string UserName
        {
            get { return m_userName; }
        }

        public string DivisionName
        {
            get { return m_divisionName; }
        }

        public string ProductName
        {
            get { return "BMXNet"; }
        }

        public string ProductVersion
        {
            get { return typeof(BMXNetConnectInfo).Assembly.GetName().Version.ToString(); }
        }

        public string AppContext
        {
            get { return m_appContext; }
            set
            {
                m_lib.Call("CTX", value);
                m_appContext = value;
            }
        }

        public bool EventPollingEnabled
        {
            get { return m_pollingEnabled; }
            set
            {
                m_pollingEnabled = value;
                if (value && (m_pollThread == null || !m_pollThread.IsAlive))
                {
                    m_pollThread = new Thread(PollLoop);
                    m_pollThread.IsBackground = true;
                    m_pollThread.Start();
                }
            }
        }

        /// <summary>Connects with the stored settings and asks for the codes.</summary>
        public void LoadConnectInfo()
        {
            SignOnWithDialog("User cancelled login.");
        }

        /// <summary>Signs on with the given codes; empty codes bring up the login dialog.</summary>
        public void LoadConnectInfo(string access, string verify)
        {
            if (string.IsNullOrEmpty(access) && string.IsNullOrEmpty(verify))
            {
                SignOnWithDialog("User cancelled login.");
            }
            else
            {
                SignOn(access, verify);
            }
        }

        public void LoadConnectInfo(string addr, int port, string access, string verify, string nameSpace)
        {
            m_address = addr;
            m_port = port;
            m_nameSpace = nameSpace;
            SignOn(access, verify);
        }

        public void LoadConnectInfo(string addr, int port, string nameSpace)
        {
            m_address = addr;
            m_port = port;
            m_nameSpace = nameSpace;
            SignOnWithDialog("User cancelled login.");
        }

        /// <summary>Edits and saves the server settings, then connects and signs on.</summary>
        public void ChangeServerInfo()
        {
            using (DServerInfo dlg = new DServerInfo(m_address, m_port, m_nameSpace))
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    throw new Exception("User cancelled.");
                }
                m_address = dlg.Address;
                m_port = dlg.Port;
                m_nameSpace = dlg.NameSpace;
            }
            SaveSettings();
            SignOnWithDialog("User cancelled.");
        }

        public void ChangeDivision(Form owner)
        {
            DataTable divisions = (DataTable)m_lib.Call("DIVS");
            using (DDivision dlg = new DDivision(divisions, m_duz2))
            {
                if (dlg.ShowDialog(owner) != DialogResult.OK) return;
                string[] reply = (string[])m_lib.Call("SETDIV", dlg.SelectedDivision);
                m_duz2 = reply[0];
                m_divisionName = reply[1];
            }
        }

        public DataTable RPMSDataTable(string rpc, string tableName)
        {
            DataTable t = (DataTable)m_lib.Call("RPC", rpc);
            t.TableName = tableName;
            return t;
        }

        /// <summary>Queues the RPC on the server; the server raises eventName with "taskId~ref".</summary>
        public int RPMSDataTableAsyncQue(string rpc, string eventName)
        {
            string[] reply = (string[])m_lib.Call("QUEUE", rpc, eventName);
            return int.Parse(reply[0]);
        }

        public DataTable RPMSDataTableAsyncGet(string reference, string tableName)
        {
            DataTable t = (DataTable)m_lib.Call("FETCH", reference);
            t.TableName = tableName;
            return t;
        }

        public void SubscribeEvent(string evt)
        {
            m_lib.Call("SUB", evt);
        }

        public void UnSubscribeEvent(string evt)
        {
            if (m_lib.Connected) m_lib.Call("UNSUB", evt);
        }

        public void RaiseEvent(string evt, string param, bool raiseBack)
        {
            m_lib.Call("RAISE", evt, param, raiseBack ? "1" : "0");
        }

        public void CloseConnection()
        {
            m_pollingEnabled = false;
            if (m_lib.Connected)
            {
                try
                {
                    m_lib.Call("BYE");
                }
                catch (IOException)
                {
                }
            }
            m_lib.Close();
            m_duz = null;
        }

        private void SignOnWithDialog(string cancelText)
        {
            using (DLoginInfo dlg = new DLoginInfo())
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    throw new Exception(cancelText);
                }
                SignOn(dlg.AccessCode, dlg.VerifyCode);
            }
        }

        private void SignOn(string access, string verify)
        {
            m_duz = null;
            m_lib.Open(m_address, m_port);
            string[] user = (string[])m_lib.Call("LOGIN", access, verify);
            m_duz = user[0];
            m_userName = user[1];
            m_duz2 = user[2];
            m_divisionName = user[3];
        }

        /// <summary>
        /// Fetches queued events under the call lock, then raises them without it, so a handler
        /// may call the server.
        /// </summary>
        private void PollLoop()
        {
            while (m_pollingEnabled)
            {
                Thread.Sleep(500);
                if (!m_pollingEnabled || !m_lib.Connected) continue;
                string[] events;
                try
                {
                    events = (string[])m_lib.Call("POLL");
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                catch (IOException) when (!m_pollingEnabled)
                {
                    return;
                }
                for (int i = 0; i + 1 < events.Length; i += 2)
                {
                    BMXNetEventDelegate handlers = BMXNetEvent;
                    if (handlers != null)
                    {
                        BMXNetEventArgs e = new BMXNetEventArgs();
                        e.BMXEvent = events[i];
                        e.BMXParam = events[i + 1];
                        handlers(this, e);
                    }
                }
            }
        }

        private static string SettingsPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SettingsFileName); }
        }

        private void LoadSettings()
        {
            m_address = "127.0.0.1";
            m_port = 9260;
            m_nameSpace = "";
            if (!File.Exists(SettingsPath)) return;
            foreach (string line in File.ReadAllLines(SettingsPath))
            {
                string key = BMXNetLib.Piece(line, "=", 1).Trim();
                string val = line.Substring(Math.Min(line.Length, key.Length + 1)).Trim();
                if (key == "Address") m_address = val;
                if (key == "Port") m_port = int.Parse(val);
                if (key == "NameSpace") m_nameSpace = val;
            }
        }

        private void SaveSettings()
        {
            File.WriteAllLines(SettingsPath, new string[] { "Address=" + m_address, "Port=" + m_port, "NameSpace=" + m_nameSpace });
        }
    }
}
