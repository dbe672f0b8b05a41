// Stand-in for the broker client library's session object (BMXNetLib), its ADO-style wrapper and event args.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GalvoZa.BMXNet
{
    /// <summary>
    /// One TCP session to the server. Call sends one request and reads its reply under a lock,
    /// so the UI thread, workers and the event poller can share the session.
    /// </summary>
    public class BMXNetLib
    {
        private readonly object m_callLock = new object();
        private TcpClient m_client;
        private NetworkStream m_stream;
        private int m_receiveTimeout;

        public static string Piece(string s, string delim, int n)
        {
            if (s == null || n < 1) return "";
            string[] parts = s.Split(new string[] { delim }, StringSplitOptions.None);
            return n <= parts.Length ? parts[n - 1] : "";
        }

        internal bool Connected
        {
            get { return m_client != null && m_client.Connected; }
        }

        internal int ReceiveTimeout
        {
            get { return m_receiveTimeout; }
            set
            {
                m_receiveTimeout = value;
                if (m_client != null) m_client.ReceiveTimeout = value;
            }
        }

        internal void Open(string address, int port)
        {
            Close();
            TcpClient client = new TcpClient();
            client.Connect(address, port);
            client.NoDelay = true;
            client.ReceiveTimeout = m_receiveTimeout;
            m_client = client;
            m_stream = client.GetStream();
        }

        internal void Close()
        {
            lock (m_callLock)
            {
                if (m_client != null)
                {
                    m_client.Close();
                }
                m_client = null;
                m_stream = null;
            }
        }

        /// <summary>
        /// Sends verb and arguments; returns a string[] or a DataTable; a server error is thrown
        /// as an Exception carrying the server's text.
        /// </summary>
        internal object Call(string verb, params string[] args)
        {
            List<string> items = new List<string>();
            items.Add(verb);
            items.AddRange(args);
            byte[] reply;
            lock (m_callLock)
            {
                if (m_stream == null)
                {
                    throw new InvalidOperationException("Not connected to the server.");
                }
                Wire.WriteFrame(m_stream, Wire.Strings('Q', items));
                reply = Wire.ReadFrame(m_stream);
            }
            BinaryReader r = new BinaryReader(new MemoryStream(reply), Encoding.UTF8);
            char kind = r.ReadChar();
            if (kind == 'T') return Wire.ReadTable(r);
            string[] result = Wire.ReadStrings(r);
            if (kind == 'E') throw new Exception(result.Length > 0 ? result[0] : "Server error.");
            return result;
        }
    }

    public class BMXNetConnection
    {
        private BMXNetLib m_lib;

        public BMXNetConnection(BMXNetLib lib)
        {
            m_lib = lib;
        }

        public ConnectionState State
        {
            get { return (m_lib != null && m_lib.Connected) ? ConnectionState.Open : ConnectionState.Closed; }
        }
    }

    public class BMXNetEventArgs : EventArgs
    {
        public string BMXEvent { get; set; }
        public string BMXParam { get; set; }
    }
}
