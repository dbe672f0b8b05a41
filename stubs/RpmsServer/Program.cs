// Stand-in RPC server for the program: listens on a loopback port and serves each connection as one session.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GalvoZa.BMXNet;

namespace GalvoZa.RpmsServer
{
    internal static class Program
    {
        /// <summary>Usage: RpmsServer.exe port [datafile]; prints "listening on port N" when ready.</summary>
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: RpmsServer.exe <port> [data file]");
                return 2;
            }
            string dataPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RpmsData.txt");
            Server server = new Server(Database.Load(dataPath));
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on port " + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Session session = new Session(server, client);
                Thread t = new Thread(session.Run);
                t.IsBackground = true;
                t.Start();
            }
        }
    }

    /// <summary>State shared by all sessions: the data, the locks and the session list.</summary>
    internal class Server
    {
        public readonly DataSet Db;
        public readonly object Sync = new object();
        public readonly List<Session> Sessions = new List<Session>();
        public readonly Dictionary<string, Session> Locks = new Dictionary<string, Session>();
        public readonly Dictionary<string, DataTable> AsyncResults = new Dictionary<string, DataTable>();
        public int LastTaskId;

        public Server(DataSet db)
        {
            Db = db;
        }

        /// <summary>Queues an event for every session subscribed to it, except one if given.</summary>
        public void Raise(string evt, string param, Session except)
        {
            lock (Sync)
            {
                foreach (Session s in Sessions)
                {
                    if (s != except && s.Subscriptions.Contains(evt))
                    {
                        s.Pending.Add(evt);
                        s.Pending.Add(param);
                    }
                }
            }
        }
    }

    internal class Session
    {
        private readonly Server m_server;
        private readonly TcpClient m_client;
        public readonly HashSet<string> Subscriptions = new HashSet<string>();
        public readonly List<string> Pending = new List<string>();
        public DataRow User;
        public string Duz2 = "";
        public string Context = "";

        public Session(Server server, TcpClient client)
        {
            m_server = server;
            m_client = client;
        }

        public Server Server
        {
            get { return m_server; }
        }

        public string Duz
        {
            get { return User == null ? "" : User["DUZ"].ToString(); }
        }

        public string UserName
        {
            get { return User == null ? "" : User["NAME"].ToString(); }
        }

        public void Run()
        {
            lock (m_server.Sync) m_server.Sessions.Add(this);
            try
            {
                Stream stream = m_client.GetStream();
                while (true)
                {
                    BinaryReader r = new BinaryReader(new MemoryStream(Wire.ReadFrame(stream)), Encoding.UTF8);
                    r.ReadChar();
                    string[] req = Wire.ReadStrings(r);
                    byte[] reply;
                    try
                    {
                        object result = Handle(req);
                        reply = result is DataTable ? Wire.Table((DataTable)result) : Wire.Strings('S', (string[])result);
                    }
                    catch (Exception e)
                    {
                        reply = Wire.Strings('E', new string[] { e.Message });
                    }
                    Wire.WriteFrame(stream, reply);
                    if (req[0] == "BYE") break;
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                lock (m_server.Sync)
                {
                    m_server.Sessions.Remove(this);
                    foreach (string key in new List<string>(m_server.Locks.Keys))
                    {
                        if (m_server.Locks[key] == this) m_server.Locks.Remove(key);
                    }
                }
                m_client.Close();
            }
        }

        private object Handle(string[] req)
        {
            string verb = req[0];
            if (verb == "LOGIN") return Login(req[1], req[2]);
            if (verb == "BYE") return new string[0];
            if (User == null) throw new Exception("Not signed on.");
            switch (verb)
            {
                case "CTX":
                    // This stub grants the context when the user's KEYS list holds its name. An
                    // RPMS server instead checks that the context option is reachable from the
                    // user's menu tree.
                    if (!HasKey(req[1])) throw new Exception("Application context '" + req[1] + "' could not be created.");
                    Context = req[1];
                    return new string[0];
                case "RPC":
                    return Run(req[1]);
                case "QUEUE":
                    return Queue(req[1], req[2]);
                case "FETCH":
                    lock (m_server.Sync)
                    {
                        DataTable t;
                        if (!m_server.AsyncResults.TryGetValue(req[1], out t)) throw new Exception("No async result for reference " + req[1] + ".");
                        m_server.AsyncResults.Remove(req[1]);
                        return t;
                    }
                case "SUB":
                    lock (m_server.Sync) Subscriptions.Add(req[1]);
                    return new string[0];
                case "UNSUB":
                    lock (m_server.Sync) Subscriptions.Remove(req[1]);
                    return new string[0];
                case "RAISE":
                    m_server.Raise(req[1], req[2], req[3] == "1" ? null : this);
                    return new string[0];
                case "POLL":
                    lock (m_server.Sync)
                    {
                        string[] events = Pending.ToArray();
                        Pending.Clear();
                        return events;
                    }
                case "DIVS":
                    lock (m_server.Sync) return m_server.Db.Tables["Divisions"].Copy();
                case "SETDIV":
                    lock (m_server.Sync)
                    {
                        DataRow div = m_server.Db.Tables["Divisions"].Rows.Find(req[1]);
                        if (div == null) throw new Exception("Unknown division " + req[1] + ".");
                        Duz2 = req[1];
                        return new string[] { Duz2, div["NAME"].ToString() };
                    }
            }
            throw new Exception("Unknown request " + verb + ".");
        }

        private string[] Login(string access, string verify)
        {
            lock (m_server.Sync)
            {
                foreach (DataRow u in m_server.Db.Tables["Accounts"].Rows)
                {
                    if (string.Equals(u["ACCESS"].ToString(), access, StringComparison.OrdinalIgnoreCase) && string.Equals(u["VERIFY"].ToString(), verify, StringComparison.OrdinalIgnoreCase))
                    {
                        User = u;
                        Duz2 = u["DUZ2"].ToString();
                        DataRow div = m_server.Db.Tables["Divisions"].Rows.Find(Duz2);
                        return new string[] { Duz, UserName, Duz2, div == null ? "" : div["NAME"].ToString() };
                    }
                }
            }
            throw new Exception("Not a valid ACCESS CODE/VERIFY CODE pair.");
        }

        public bool HasKey(string key)
        {
            lock (m_server.Sync)
            {
                return Array.IndexOf(User["KEYS"].ToString().Split(','), key) >= 0;
            }
        }

        private DataTable Run(string rpc)
        {
            if (Context == "") throw new Exception("RPC Call Failed: no application context set.");
            // Here any RPC runs once some context has been set. An RPMS server refuses an RPC that
            // is not registered to the current context option.
            DataTable t = Rpcs.Run(this, rpc);
            if (t.TableName == "") t.TableName = "Result";
            return t;
        }

        /// <summary>Runs the RPC on a worker, keeps its table, then raises evt with "taskId~ref".</summary>
        private string[] Queue(string rpc, string evt)
        {
            int id;
            lock (m_server.Sync) id = ++m_server.LastTaskId;
            ThreadPool.QueueUserWorkItem(delegate
            {
                DataTable t;
                try
                {
                    t = Run(rpc);
                }
                catch (Exception e)
                {
                    t = Rpcs.Result(0, e.Message);
                }
                string reference = "ASYNC" + id;
                lock (m_server.Sync) m_server.AsyncResults[reference] = t;
                m_server.Raise(evt, id + "~" + reference, null);
            });
            return new string[] { id.ToString() };
        }
    }
}
