// Stand-in wire format shared by the broker client replacement and the stand-in server: length-prefixed binary frames.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace GalvoZa.BMXNet
{
    internal static class Wire
    {
        public static void WriteFrame(Stream s, byte[] data)
        {
            byte[] len = BitConverter.GetBytes(data.Length);
            s.Write(len, 0, 4);
            s.Write(data, 0, data.Length);
            s.Flush();
        }

        public static byte[] ReadFrame(Stream s)
        {
            int len = BitConverter.ToInt32(ReadExact(s, 4), 0);
            return ReadExact(s, len);
        }

        private static byte[] ReadExact(Stream s, int n)
        {
            byte[] buf = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = s.Read(buf, got, n - got);
                if (r <= 0)
                {
                    throw new IOException("Connection closed by the other side.");
                }
                got += r;
            }
            return buf;
        }

        public static byte[] Strings(char kind, IList<string> items)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
            w.Write(kind);
            w.Write(items.Count);
            foreach (string item in items)
            {
                w.Write(item ?? "");
            }
            w.Flush();
            return ms.ToArray();
        }

        public static string[] ReadStrings(BinaryReader r)
        {
            string[] items = new string[r.ReadInt32()];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = r.ReadString();
            }
            return items;
        }

        public static byte[] Table(DataTable t)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
            w.Write('T');
            w.Write(t.TableName ?? "");
            w.Write(t.Columns.Count);
            foreach (DataColumn c in t.Columns)
            {
                w.Write(c.ColumnName);
                w.Write(TypeCode(c.DataType));
                w.Write(Array.IndexOf(t.PrimaryKey, c) >= 0);
            }
            w.Write(t.Rows.Count);
            foreach (DataRow dr in t.Rows)
            {
                foreach (DataColumn c in t.Columns)
                {
                    object v = dr[c];
                    w.Write(v == DBNull.Value);
                    if (v == DBNull.Value) continue;
                    switch (TypeCode(c.DataType))
                    {
                        case 'i': w.Write((int)v); break;
                        case 'f': w.Write(Convert.ToDouble(v)); break;
                        case 'd': w.Write(((DateTime)v).Ticks); break;
                        default: w.Write(v.ToString()); break;
                    }
                }
            }
            w.Flush();
            return ms.ToArray();
        }

        public static DataTable ReadTable(BinaryReader r)
        {
            DataTable t = new DataTable(r.ReadString());
            int nCols = r.ReadInt32();
            List<DataColumn> keys = new List<DataColumn>();
            for (int i = 0; i < nCols; i++)
            {
                DataColumn c = t.Columns.Add(r.ReadString(), TypeOf(r.ReadChar()));
                if (r.ReadBoolean()) keys.Add(c);
            }
            int nRows = r.ReadInt32();
            object[] vals = new object[nCols];
            t.BeginLoadData();
            for (int j = 0; j < nRows; j++)
            {
                for (int i = 0; i < nCols; i++)
                {
                    if (r.ReadBoolean())
                    {
                        vals[i] = DBNull.Value;
                        continue;
                    }
                    switch (TypeCode(t.Columns[i].DataType))
                    {
                        case 'i': vals[i] = r.ReadInt32(); break;
                        case 'f': vals[i] = r.ReadDouble(); break;
                        case 'd': vals[i] = new DateTime(r.ReadInt64()); break;
                        default: vals[i] = r.ReadString(); break;
                    }
                }
                t.Rows.Add(vals);
            }
            t.EndLoadData();
            if (keys.Count > 0)
            {
                t.PrimaryKey = keys.ToArray();
            }
            t.AcceptChanges();
            return t;
        }

        public static char TypeCode(Type t)
        {
            if (t == typeof(int)) return 'i';
            if (t == typeof(double)) return 'f';
            if (t == typeof(DateTime)) return 'd';
            return 's';
        }

        public static Type TypeOf(char code)
        {
            switch (code)
            {
                case 'i': return typeof(int);
                case 'f': return typeof(double);
                case 'd': return typeof(DateTime);
                default: return typeof(string);
            }
        }
    }
}
