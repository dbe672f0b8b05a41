// Stand-in server's database: the typed tables of RpmsData.txt, loaded into one DataSet.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace GalvoZa.RpmsServer
{
    /// <summary>
    /// RpmsData.txt: "[Name]" starts a table, the next line holds the columns ("*" marks the key,
    /// ":i" Int32, ":d" DateTime, ":f" Double, else String), then one "|"-separated row per line.
    /// Escapes: \F FS, \G GS, \S SUB, \E EM, \C CAN, \n LF, \| and \\. Dates: yyyy-MM-dd[ HH:mm] or
    /// T, T-n, T+n (days from today), T-nM, T+nM (months).
    /// </summary>
    internal static class Database
    {
        public static DataSet Load(string path)
        {
            DataSet ds = new DataSet("RpmsData");
            DataTable t = null;
            bool header = false;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.TrimEnd('\r');
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    t = ds.Tables.Add(line.Substring(1, line.Length - 2));
                    header = true;
                    continue;
                }
                List<string> cells = Split(line);
                if (header)
                {
                    List<DataColumn> keys = new List<DataColumn>();
                    foreach (string cell in cells)
                    {
                        string name = cell.TrimStart('*');
                        Type type = typeof(string);
                        int colon = name.LastIndexOf(':');
                        if (colon > 0)
                        {
                            type = GalvoZa.BMXNet.Wire.TypeOf(name[colon + 1]);
                            name = name.Substring(0, colon);
                        }
                        DataColumn c = t.Columns.Add(name, type);
                        if (type == typeof(string)) c.DefaultValue = "";
                        if (cell.StartsWith("*")) keys.Add(c);
                    }
                    t.PrimaryKey = keys.ToArray();
                    header = false;
                    continue;
                }
                DataRow dr = t.NewRow();
                for (int i = 0; i < cells.Count && i < t.Columns.Count; i++)
                {
                    try
                    {
                        dr[i] = Parse(cells[i], t.Columns[i].DataType);
                    }
                    catch (FormatException)
                    {
                        throw new FormatException("Bad " + t.TableName + "." + t.Columns[i].ColumnName + " value: " + line);
                    }
                }
                t.Rows.Add(dr);
            }
            ds.AcceptChanges();
            return ds;
        }

        private static List<string> Split(string line)
        {
            List<string> cells = new List<string>();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (ch == '\\' && i + 1 < line.Length)
                {
                    char e = line[++i];
                    switch (e)
                    {
                        case 'F': sb.Append((char)28); break;
                        case 'G': sb.Append((char)29); break;
                        case 'S': sb.Append((char)26); break;
                        case 'E': sb.Append((char)25); break;
                        case 'C': sb.Append((char)24); break;
                        case 'n': sb.Append('\n'); break;
                        default: sb.Append(e); break;
                    }
                }
                else if (ch == '|')
                {
                    cells.Add(sb.ToString());
                    sb.Length = 0;
                }
                else
                {
                    sb.Append(ch);
                }
            }
            cells.Add(sb.ToString());
            return cells;
        }

        /// <summary>Text to a typed cell value: empty is DBNull for Int32, Double and DateTime.</summary>
        public static object Parse(string s, Type type)
        {
            if (type == typeof(string)) return s ?? "";
            s = (s ?? "").Trim();
            if (s == "" || s == "@") return DBNull.Value;
            if (type == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
            if (type == typeof(double)) return double.Parse(s, CultureInfo.InvariantCulture);
            if (s.StartsWith("T") && (s.Length == 1 || s[1] == '+' || s[1] == '-'))
            {
                string[] parts = s.Split(' ');
                string n = parts[0].Substring(1);
                DateTime dt = n.EndsWith("M") ? DateTime.Today.AddMonths(int.Parse(n.TrimEnd('M'))) : DateTime.Today.AddDays(n.Length > 0 ? int.Parse(n) : 0);
                return parts.Length > 1 ? dt.Add(TimeSpan.Parse(parts[1])) : dt;
            }
            DateTime result;
            string[] formats = { "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm", "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy hh:mm tt", "M/d/yyyy", "M/d/yyyy h:mm:ss tt", "MMM dd, yyyy", "MMM dd, yyyy HH:mm", "MMM dd, yyyy hh:mm tt" };
            if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)) return result;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out result)) return result;
            return DateTime.Parse(s, CultureInfo.CurrentCulture);
        }

        /// <summary>Cell value as the text the RPC parameters use.</summary>
        public static string Text(object v)
        {
            if (v == null || v == DBNull.Value) return "";
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
