// Stand-in server's RPC engine: generic read/write rules from the Rules table, specific code for joins and writes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GalvoZa.RpmsServer
{
    internal static class Rpcs
    {
        private const char FS = (char)28;
        private const char GS = (char)29;
        private const char SUB = (char)26;

        public static DataTable Run(Session s, string rpc)
        {
            string[] pieces = rpc.Split('^');
            for (int i = 1; i < pieces.Length; i++)
            {
                if (pieces[i].Length > 2 && pieces[i][0] == '{' && pieces[i].IndexOf('}') == pieces[i].Length - 1) pieces[i] = "";
            }
            string name = pieces[0];
            lock (s.Server.Sync)
            {
                return new Call(s, name, pieces).Execute();
            }
        }

        public static DataTable Result(int result, string msg)
        {
            DataTable t = new DataTable("Result");
            t.Columns.Add("RESULT", typeof(int));
            t.Columns.Add("MSG", typeof(string));
            t.Rows.Add(result, msg ?? "");
            return t;
        }

        private class KeySpec
        {
            public string Col;
            public string Value;
            public bool Any;
            public bool List;
            public bool Timeframe;
        }

        private class Call
        {
            private readonly Session S;
            private readonly DataSet Db;
            private readonly string Name;
            private readonly string[] Pieces;

            public Call(Session s, string name, string[] pieces)
            {
                S = s;
                Db = s.Server.Db;
                Name = name;
                Pieces = pieces;
            }

            private string P(int i)
            {
                return i < Pieces.Length ? Pieces[i] : "";
            }

            private DataTable T(string name)
            {
                DataTable t = Db.Tables[name];
                if (t == null) throw new Exception("RPC Call Failed: table " + name + " is missing from the server data.");
                return t;
            }

            public DataTable Execute()
            {
                switch (Name)
                {
                    case "BQI SET LAST LOGIN": return SetLastLogin();
                    case "BQI GET PANEL LIST": return PanelList();
                    case "BQI GET PANEL DEF": return PanelDef(int.Parse(P(1)), int.Parse(P(2)));
                    case "BQI SET PANEL DEF": return SetPanelDef();
                    case "BQI GET PATIENT LIST BY PANEL": return PatientList(P(1), P(2), "", true);
                    case "BQI GET PATIENT LIST BY DFN": return PatientList(P(1), P(2), P(3), true);
                    case "BQI GET DFN LIST BY PANEL": return DfnList();
                    case "BQI REGISTER REMIND BY PANEL": return RegisterReminders();
                    case "BQI MANUAL ADD/REMOVE PATIENTS": return ManualAddRemove();
                    case "BQI POPULATE PANEL":
                    case "BQI MANUAL POP": return Populate(int.Parse(P(1)), int.Parse(P(2)), P(3) == "Y");
                    case "BQI DELETE PANEL": return DeletePanel(P(1), P(2));
                    case "BQI REPLACE PANEL": return ReplacePanel();
                    case "BQI GET FILTER PANELS": return FilterPanels();
                    case "BQI UPDATE SHARE LIST BY PANEL": return UpdateShare();
                    case "BQI GET PANELS BY PATIENT": return PanelsByPatient();
                    case "BQI GET FLAGS": return Flags();
                    case "BQI UPDATE FLAGS": return UpdateFlags();
                    case "BQI GET FLAG IND BY DFN": return FlagIndByDfn();
                    case "BQI GET USER ROLES": return UserRoles();
                    case "BQI GET USER PREFS": return UserPrefs();
                    case "BQI UPDATE USER ROLES": return UpdateUserRoles();
                    case "BQI UPDATE DX CAT": return UpdateDxCat();
                    case "BQI DX TAG VALIDATION": return DxTagValidation();
                    case "BQI SAVE REGISTER DATA": return SaveRegisterData();
                    case "BQI UPDATE DESIGNATED PROVIDER": return UpdateDesignatedProvider();
                    case "BQI UPDATE COMM TAXONOMY": return UpdateCommTaxonomy();
                    case "BQI GET TAXONOMY ITEMS": return TaxonomyItems();
                    case "BQI ADD TAXONOMY ITEM": return AddTaxonomyItem();
                    case "BQI DELETE TAXONOMY ITEM": return DeleteTaxonomyItem();
                    case "BQI TAXONOMY UPDATE ITEM": return T("TaxItems").Select("CODE = '" + P(1).Replace("'", "''") + "'").Length > 0 ? Result(1, "") : Result(0, "Item " + P(1) + " was not found.");
                    case "BQI GET TABLE": return GlobalTable(P(1));
                    case "BQI GET VFILE TABLE": return Db.Tables["@" + P(1)] == null ? TableLookup(P(1), "") : GlobalTable(P(1));
                    case "BQI GET FAM HIST DISPLAY": return FamilyHistoryDisplay();
                    case "BQI VFILE TABLE LOOKUP": return TableLookup(P(1), P(2));
                    case "BQI TAXONOMY LOOKUP": return TaxonomyLookup();
                    case "BQI GET SERVER DATETIME": return ServerDateTime();
                    case "BQI SET LAYOUTS": return SetLayouts();
                    case "BQI VFILE DATA VALIDATION": return Validate();
                    case "BQI PATIENT REPRODUCTIVE FACS": return Reproductive();
                    case "BQI PATIENT TRMT PROMPTS": return TrmtPrompts();
                    case "BQI GET COMM ALERTS GRID":
                    case "BQI GET COMM ALERTS SPLASH":
                    case "BQI GET COMM ALERTS PATIENTS":
                    case "BQI GET COMM ALERTS BY PATIENT": return CommAlerts();
                    case "BQI GET GPRA AGGREGATE": return Aggregate("PatGpraResults", "@GPRAColumnNames");
                    case "BQI GET REMINDERS AGGREGATE": return Aggregate("PatReminderResults", "@RemindersColumnNames");
                    case "FENRAZO ADD NEW VFILE ENTRY": return AddVFileEntry();
                    case "BQI LOCK PANEL": return Lock("PANEL^" + P(1) + "^" + P(2), "this panel");
                    case "BQI UNLOCK PANEL": return Unlock("PANEL^" + P(1) + "^" + P(2));
                    case "BQI LOCK RECORD BY TYPE":
                    case "BQI LOCK PATIENT BY REGISTER":
                    case "BQI LOCK PATIENT BY DX TAG": return Lock(RecordKey(), "this patient's " + P(2));
                    case "BQI UNLOCK RECORD BY TYPE":
                    case "BQI UNLOCK PATIENT BY REGISTER":
                    case "BQI UNLOCK PATIENT BY DX TAG": return Unlock(RecordKey());
                }
                DataRow rule = T("Rules").Rows.Find(Name);
                if (rule != null)
                {
                    switch (rule["MODE"].ToString())
                    {
                        case "U": return Upsert(rule);
                        case "E": return Edit(rule);
                        case "P": return PanelJoin(rule, false);
                        case "J": return PanelJoin(rule, true);
                        case "1": return Recalc();
                        case "V": return ViewPrefs(rule);
                        default: return Read(rule);
                    }
                }
                DataRow[] report = T("Reports").Select("RPC = '" + Name.Replace("'", "''") + "'");
                if (report.Length > 0) return Report(report[0]);
                throw new Exception("RPC Call Failed: remote procedure " + Name + " is not registered on this server.");
            }

            // ---------- generic rules ----------

            private List<KeySpec> Keys(string spec, ref int next)
            {
                List<KeySpec> keys = new List<KeySpec>();
                foreach (string raw in spec.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string item = raw.Trim();
                    if (item == "-")
                    {
                        next++;
                        continue;
                    }
                    KeySpec k = new KeySpec();
                    int eq = item.IndexOf('=');
                    int q = item.IndexOf('?');
                    if (eq > 0)
                    {
                        k.Col = item.Substring(0, eq);
                        k.Value = Session(item.Substring(eq + 1));
                    }
                    else if (item.EndsWith("*"))
                    {
                        k.Col = item.TrimEnd('*');
                        k.Value = P(next++);
                        k.List = true;
                        k.Any = k.Value == "";
                    }
                    else if (item.EndsWith("~"))
                    {
                        k.Col = item.TrimEnd('~');
                        k.Value = P(next++);
                        k.Timeframe = true;
                        k.Any = k.Value == "";
                    }
                    else if (q > 0)
                    {
                        k.Col = item.Substring(0, q);
                        k.Value = P(next++);
                        if (k.Value == "")
                        {
                            k.Value = Session(item.Substring(q + 1));
                            k.Any = k.Value == "";
                        }
                    }
                    else
                    {
                        k.Col = item;
                        k.Value = P(next++);
                    }
                    keys.Add(k);
                }
                return keys;
            }

            private string Session(string v)
            {
                if (v == "$DUZ") return S.Duz;
                if (v == "$DUZ2") return S.Duz2;
                return v;
            }

            private List<DataRow> Select(DataTable src, List<KeySpec> keys)
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (DataRow dr in src.Rows)
                {
                    if (Matches(dr, keys)) rows.Add(dr);
                }
                return rows;
            }

            private static bool Matches(DataRow dr, List<KeySpec> keys)
            {
                foreach (KeySpec k in keys)
                {
                    if (k.Any) continue;
                    string v = Database.Text(dr[k.Col]);
                    if (k.Timeframe ? !InTimeframe(dr[k.Col], k.Value) : k.List ? Array.IndexOf(k.Value.Split(FS), v) < 0 : v != k.Value) return false;
                }
                return true;
            }

            /// <summary>KEYS "COL~": a relative timeframe (T-1M, T+6M, T-30) keeps rows whose COL is from then up to today, or from today up to then.</summary>
            private static bool InTimeframe(object v, string code)
            {
                DateTime edge = (DateTime)Database.Parse(code, typeof(DateTime));
                if (!(v is DateTime)) return false;
                DateTime d = ((DateTime)v).Date;
                return edge <= DateTime.Today ? d >= edge && d <= DateTime.Today : d >= DateTime.Today && d <= edge;
            }

            /// <summary>Output columns "OUT" or "OUT=SRC"; empty spec = every source column.</summary>
            private List<string[]> Columns(DataTable src, string spec)
            {
                List<string[]> cols = new List<string[]>();
                if (spec == "")
                {
                    foreach (DataColumn c in src.Columns) cols.Add(new string[] { c.ColumnName, c.ColumnName });
                    return cols;
                }
                foreach (string item in spec.Split(','))
                {
                    string[] parts = item.Trim().Split('=');
                    cols.Add(new string[] { parts[0], parts.Length > 1 ? parts[1] : parts[0] });
                }
                return cols;
            }

            private DataTable Shape(DataTable src, List<string[]> cols)
            {
                DataTable t = new DataTable("Result");
                foreach (string[] c in cols)
                {
                    Type type = typeof(string);
                    if (src != null && src.Columns.Contains(c[1])) type = src.Columns[c[1]].DataType;
                    else if (c[1] != "AGE" && T("Patients").Columns.Contains(PatientColumn(c[1]))) type = T("Patients").Columns[PatientColumn(c[1])].DataType;
                    t.Columns.Add(c[0], type);
                }
                return t;
            }

            private object Value(DataRow dr, string col)
            {
                if (dr != null && dr.Table.Columns.Contains(col)) return dr[col];
                if (dr != null && dr.Table.Columns.Contains("DFN"))
                {
                    DataRow pat = Patient(dr["DFN"]);
                    if (pat != null) return PatientValue(pat, col);
                }
                return DBNull.Value;
            }

            private void AddRow(DataTable t, List<string[]> cols, DataRow src, DataRow pat)
            {
                DataRow o = t.NewRow();
                for (int i = 0; i < cols.Count; i++)
                {
                    object v = src != null && src.Table.Columns.Contains(cols[i][1]) ? src[cols[i][1]] : (pat != null ? PatientValue(pat, cols[i][1]) : Value(src, cols[i][1]));
                    o[i] = v == DBNull.Value && t.Columns[i].DataType == typeof(string) ? "" : v;
                }
                t.Rows.Add(o);
            }

            private DataTable Read(DataRow rule)
            {
                DataTable src = T(rule["TABLE"].ToString());
                int next = 1;
                List<KeySpec> keys = Keys(rule["KEYS"].ToString(), ref next);
                List<string[]> cols = Columns(src, rule["COLS"].ToString());
                DataTable t = Shape(src, cols);
                foreach (DataRow dr in Select(src, keys)) AddRow(t, cols, dr, null);
                if (rule["MODE"].ToString() == "O" && t.Rows.Count == 0)
                {
                    DataRow o = t.NewRow();
                    foreach (DataColumn c in t.Columns) if (c.DataType == typeof(string)) o[c] = "";
                    foreach (KeySpec k in keys) if (t.Columns.Contains(k.Col) && !k.Any) o[k.Col] = Database.Parse(k.Value, t.Columns[k.Col].DataType);
                    t.Rows.Add(o);
                }
                return t;
            }

            /// <summary>A panel's saved view layout, else the user's default template of its TYPE, else the site default (OWNER 0).</summary>
            private DataTable ViewPrefs(DataRow rule)
            {
                DataTable t = Read(rule);
                if (t.Rows.Count > 0) return t;
                int next = 1;
                string view = Keys(rule["KEYS"].ToString(), ref next).First(k => k.Col == "VIEW").Value.Replace("'", "''");
                string type = view == "P" ? "D" : view == "Asthma" ? "A" : view == "HIV Management System" ? "H" : view;
                DataRow src = T("Layouts").Select("DUZ = '" + S.Duz + "' AND [DEFAULT] = 'Y' AND TYPE = '" + type + "'").FirstOrDefault()
                    ?? T("PanelViews").Select("OWNER = 0 AND PANEL_IEN = 0 AND VIEW = '" + view + "'").FirstOrDefault();
                DataRow o = t.NewRow();
                foreach (DataColumn c in t.Columns) o[c] = src != null && src.Table.Columns.Contains(c.ColumnName) ? src[c.ColumnName] : "";
                t.Rows.Add(o);
                return t;
            }

            /// <summary>KEYS pick the row (added when missing, unless the table is keyed); COLS take the next parameters ("*" = CODE=value pairs, "@" clears).</summary>
            private DataTable Upsert(DataRow rule)
            {
                DataTable src = T(rule["TABLE"].ToString());
                int next = 1;
                List<KeySpec> keys = Keys(rule["KEYS"].ToString(), ref next);
                List<DataRow> rows = Select(src, keys);
                if (rows.Count == 0 && src.PrimaryKey.Length > 0) return Result(0, "Record " + string.Join("^", keys.Select(k => k.Value).ToArray()) + " was not found.");
                if (rows.Count == 0)
                {
                    DataRow n = src.NewRow();
                    foreach (KeySpec k in keys) n[k.Col] = Database.Parse(k.Value, src.Columns[k.Col].DataType);
                    src.Rows.Add(n);
                    rows.Add(n);
                }
                foreach (string item in rule["COLS"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string v = P(next++);
                    if (item == "-") continue;
                    foreach (DataRow dr in rows)
                    {
                        if (item == "*") SetPairs(dr, v);
                        else Set(dr, item, v);
                    }
                }
                return Result(1, "");
            }

            /// <summary>
            /// Record edit: KEYS name parent columns, "!T" the transaction (A/E/D) and "!ID" the
            /// record id (COLS names the id column); the next parameter holds CODE=value pairs.
            /// </summary>
            private DataTable Edit(DataRow rule)
            {
                DataTable src = T(rule["TABLE"].ToString());
                string idCol = rule["COLS"].ToString();
                string trans = "";
                string id = "";
                int next = 1;
                Dictionary<string, string> parents = new Dictionary<string, string>();
                foreach (string item in rule["KEYS"].ToString().Split(','))
                {
                    string v = P(next++);
                    if (item.StartsWith("!T="))
                    {
                        trans = item.Substring(3);
                        next--;
                    }
                    else if (item == "!T") trans = v;
                    else if (item == "!ID") id = v;
                    else if (item != "-") parents[item] = v;
                }
                string pairs = P(next);
                if (trans == "") trans = id == "" ? "A" : (IsClear(pairs) ? "D" : "E");
                DataRow row = null;
                if (id != "")
                {
                    foreach (DataRow dr in src.Rows) if (Database.Text(dr[idCol]) == id && parents.All(kv => kv.Value == "" || !src.Columns.Contains(kv.Key) || Database.Text(dr[kv.Key]) == kv.Value)) row = dr;
                }
                if (trans == "A" && row != null) trans = "E";
                if (trans != "A" && row == null) return Result(0, "Record " + id + " was not found.");
                if (trans == "D")
                {
                    row.Delete();
                    src.AcceptChanges();
                    return Result(1, "");
                }
                if (trans == "A")
                {
                    row = src.NewRow();
                    foreach (KeyValuePair<string, string> kv in parents) Set(row, kv.Key, kv.Value);
                    row[idCol] = Database.Parse((NextId(src, idCol)).ToString(), src.Columns[idCol].DataType);
                    src.Rows.Add(row);
                    // A new problem note is numbered after the problem's others and signed by the user.
                    if (src.TableName == "ProblemNotes")
                    {
                        row["PBNTNB"] = src.Select("PBLIEN = " + row["PBLIEN"]).Length.ToString();
                        row["PBNUSR"] = S.UserName;
                    }
                }
                SetPairs(row, pairs);
                foreach (DataColumn c in src.Columns)
                {
                    if (c.DataType == typeof(DateTime) && (c.ColumnName == "DT_UPDATED" || (trans == "A" && row[c] == DBNull.Value))) row[c] = DateTime.Now;
                }
                DataTable t = Result(1, "");
                t.Columns.Add(idCol, src.Columns[idCol].DataType);
                t.Rows[0][idCol] = row[idCol];
                return t;
            }

            private static bool IsClear(string pairs)
            {
                if (pairs == "") return false;
                foreach (string pair in pairs.Split(FS))
                {
                    if (!pair.EndsWith("=@")) return false;
                }
                return true;
            }

            // An id such as an IENS ("23,") counts by its number before the first comma.
            private static int NextId(DataTable t, string col)
            {
                int max = 0;
                foreach (DataRow dr in t.Rows)
                {
                    int v;
                    if (int.TryParse(Database.Text(dr[col]).Split(',')[0], out v) && v > max) max = v;
                }
                return max + 1;
            }

            private static void Set(DataRow dr, string col, string v)
            {
                if (!dr.Table.Columns.Contains(col)) return;
                Type type = dr.Table.Columns[col].DataType;
                if (v == "@") v = "";
                if (type == typeof(string) && v.IndexOf(FS) > 0 && col != "PARMS" && col != "FILTERS" && col != "PARAMS") v = v.Substring(0, v.IndexOf(FS));
                object o = Database.Parse(v, type);
                dr[col] = o is DateTime && ((DateTime)o).Year == 1 ? DBNull.Value : o;
            }

            private static void SetPairs(DataRow dr, string pairs)
            {
                if (pairs == "") return;
                foreach (string pair in pairs.Split(FS))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) Set(dr, pair.Substring(0, eq), pair.Substring(eq + 1));
                }
            }

            /// <summary>"^" records now as the user's last login; "^@" clears it.</summary>
            private DataTable SetLastLogin()
            {
                S.User["LAST_LOG_DATETIME"] = P(1) == "@" ? (object)DBNull.Value : DateTime.Now;
                return Result(1, "");
            }

            // ---------- patients ----------

            private DataRow Patient(object dfn)
            {
                if (dfn == null || dfn == DBNull.Value || Database.Text(dfn) == "") return null;
                return T("Patients").Rows.Find(Convert.ToInt32(dfn));
            }

            private static string PatientColumn(string col)
            {
                switch (col)
                {
                    case "PN": return "PATIENT_NAME";
                    case "COM": return "COMMUNITY";
                    case "SX": return "SEX";
                    case "SENS_FLAG": return "SENSITIVE_INDICATOR";
                    default: return col;
                }
            }

            private object PatientValue(DataRow pat, string col)
            {
                switch (col)
                {
                    case "AGE": return Age(pat);
                    case "FLAG_INDICATOR": return FlagIndicator((int)pat["DFN"]);
                    case "COMM_FLAG": return T("CommAlertPatients").Select("DFN = " + pat["DFN"]).Length > 0 ? "Y" : "";
                    case "RACE": return string.Join(", ", T("PatRace").Select("DFN = " + pat["DFN"], "RACE_IEN").Select(r => r["RACE"].ToString()).ToArray());
                }
                col = PatientColumn(col);
                return pat.Table.Columns.Contains(col) ? pat[col] : DBNull.Value;
            }

            private static int AgeDays(DataRow pat)
            {
                if (pat["DOB"] == DBNull.Value) return 0;
                DateTime end = pat["DOD"] == DBNull.Value ? DateTime.Today : (DateTime)pat["DOD"];
                return (int)(end - (DateTime)pat["DOB"]).TotalDays;
            }

            private static string Age(DataRow pat)
            {
                if (pat["DOB"] == DBNull.Value) return "";
                DateTime dob = (DateTime)pat["DOB"];
                DateTime end = pat["DOD"] == DBNull.Value ? DateTime.Today : (DateTime)pat["DOD"];
                int years = end.Year - dob.Year - (end < dob.AddYears(end.Year - dob.Year) ? 1 : 0);
                if (years >= 2) return years + " YRS";
                int months = (end.Year - dob.Year) * 12 + end.Month - dob.Month - (end.Day < dob.Day ? 1 : 0);
                if (months >= 1) return months + " MOS";
                return AgeDays(pat) + " DYS";
            }

            private string FlagIndicator(int dfn)
            {
                return T("Flags").Select("DUZ = " + S.Duz + " AND DFN = " + dfn + " AND FLAG_STATUS = 'S'").Length > 0 ? "Y" : "";
            }

            // ---------- panels ----------

            private DataRow Panel(int owner, int ien)
            {
                return T("Panels").Rows.Find(new object[] { owner, ien });
            }

            private DataRow PanelChecked(string owner, string ien)
            {
                DataRow p = Panel(int.Parse(owner), int.Parse(ien));
                if (p == null) throw new Exception("RPC Call Failed: panel " + owner + "^" + ien + " does not exist.");
                return p;
            }

            private static string PanelId(object owner, object ien)
            {
                return owner + ((int)ien).ToString("0000");
            }

            private string UserName(object duz)
            {
                DataRow u = T("Accounts").Rows.Find(Convert.ToInt32(duz));
                return u == null ? "" : u["NAME"].ToString();
            }

            private List<DataRow> Members(DataRow panel, bool visibleOnly)
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (DataRow m in T("Members").Select("OWNER = " + panel["OWNER"] + " AND PANEL_IEN = " + panel["PANEL_IEN"]))
                {
                    if (!visibleOnly || m["HIDE_MANUAL"].ToString() != "R") rows.Add(m);
                }
                return rows;
            }

            private string ShareAccess(DataRow panel)
            {
                if (panel["OWNER"].ToString() == S.Duz) return "O";
                foreach (DataRow sh in T("Shares").Select("OWNER = " + panel["OWNER"] + " AND PANEL_IEN = " + panel["PANEL_IEN"] + " AND SHARE_DUZ = '" + S.Duz + "'"))
                {
                    if (sh["SHARE_START_DT"] != DBNull.Value && (DateTime)sh["SHARE_START_DT"] > DateTime.Now) continue;
                    if (sh["SHARE_END_DT"] != DBNull.Value && ((DateTime)sh["SHARE_END_DT"]).Date < DateTime.Today) continue;
                    return sh["SHARE_ACCESS"].ToString();
                }
                return "";
            }

            private DataTable PanelList()
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("PANEL_ID");
                t.Columns.Add("OWNER", typeof(int));
                t.Columns.Add("OWNER_NAME");
                t.Columns.Add("PANEL_IEN", typeof(int));
                t.Columns.Add("PANEL_NAME");
                t.Columns.Add("PANEL_DESCRIPTION");
                t.Columns.Add("SOURCE_TYPE");
                t.Columns.Add("SOURCE_NAME");
                t.Columns.Add("AUTOPOPULATE_FLAG");
                t.Columns.Add("AUTO_STATUS");
                t.Columns.Add("FLAGS");
                t.Columns.Add("SHARE_ACCESS");
                t.Columns.Add("TOTAL_PATIENTS", typeof(int));
                t.Columns.Add("DT_LAST_POPULATED", typeof(DateTime));
                foreach (DataRow p in T("Panels").Rows)
                {
                    string access = ShareAccess(p);
                    string status = p["STATUS"].ToString();
                    if (access == "" || status == "I" || status == "T") continue;
                    List<DataRow> members = Members(p, true);
                    string flags = members.Any(m => FlagIndicator((int)m["DFN"]) == "Y") ? "Y" : "";
                    t.Rows.Add(PanelId(p["OWNER"], p["PANEL_IEN"]), p["OWNER"], UserName(p["OWNER"]), p["PANEL_IEN"], p["PANEL_NAME"], p["PANEL_DESCRIPTION"],
                        p["SOURCE_TYPE"], p["SOURCE_NAME"], p["AUTOPOPULATE_FLAG"], p["AUTO_STATUS"], flags, access, members.Count, p["DT_LAST_POPULATED"]);
                }
                return t;
            }

            private DataTable PanelDef(int owner, int ien)
            {
                DataRow p = Panel(owner, ien);
                if (p == null) throw new Exception("RPC Call Failed: panel " + owner + "^" + ien + " does not exist.");
                DataTable t = new DataTable("Result");
                t.Columns.Add("OWNER", typeof(int));
                t.Columns.Add("OWNER_NAME");
                t.Columns.Add("PANEL_IEN", typeof(int));
                t.Columns.Add("PANEL_ID");
                string[] copied = { "PANEL_NAME", "PANEL_DESCRIPTION", "GENERATED_DESCRIPTION", "DT_CREATED", "SOURCE_TYPE", "SOURCE_NAME", "DEF_LAST_UPDATED_BY", "AUTOPOPULATE_FLAG",
                    "PATIENT_LIST_UPDATED_BY", "DT_DEF_LAST_UPDATED", "DT_LAST_POPULATED", "POPULATED_BY", "DT_PATIENT_LIST_UPDATED" };
                foreach (string c in copied) t.Columns.Add(c, p.Table.Columns[c].DataType);
                t.Columns.Add("TOTAL_PATIENTS", typeof(int));
                DataRow o = t.NewRow();
                o["OWNER"] = owner;
                o["OWNER_NAME"] = UserName(owner);
                o["PANEL_IEN"] = ien;
                o["PANEL_ID"] = PanelId(owner, ien);
                foreach (string c in copied) o[c] = p[c];
                o["TOTAL_PATIENTS"] = Members(p, true).Count;
                t.Rows.Add(o);
                return t;
            }

            /// <summary>owner^ien^name^desc^srcName^srcType^FILTER^autoPop^status^origIEN; a blank ien creates the panel.</summary>
            private DataTable SetPanelDef()
            {
                int owner = int.Parse(P(1));
                DataTable panels = T("Panels");
                DataRow p;
                if (P(2) == "")
                {
                    p = panels.NewRow();
                    p["OWNER"] = owner;
                    p["PANEL_IEN"] = NextId(panels, "PANEL_IEN");
                    p["DT_CREATED"] = DateTime.Now;
                    DataRow orig = P(10) == "" ? null : Panel(owner, int.Parse(P(10)));
                    if (orig != null)
                    {
                        foreach (string c in new string[] { "PANEL_NAME", "FILTERS", "PARAMS" }) p[c] = orig[c];
                        foreach (DataRow m in Members(orig, false)) T("Members").Rows.Add(owner, p["PANEL_IEN"], m["DFN"], m["HIDE_MANUAL"], m["MFLG"], m["PADD"]);
                        p["ORIG_IEN"] = orig["PANEL_IEN"];
                    }
                    panels.Rows.Add(p);
                }
                else
                {
                    p = PanelChecked(P(1), P(2));
                }
                if (P(3) != "")
                {
                    foreach (DataRow other in panels.Rows)
                    {
                        if (other != p && (int)other["OWNER"] == owner && other["PANEL_NAME"].ToString() == P(3) && other["STATUS"].ToString() == "")
                            throw new Exception("RPC Call Failed: a panel named " + P(3) + " already exists.");
                    }
                    p["PANEL_NAME"] = P(3);
                }
                Set(p, "PANEL_DESCRIPTION", P(4));
                Set(p, "SOURCE_NAME", P(5));
                Set(p, "SOURCE_TYPE", P(6));
                if (P(7) == "@") p["FILTERS"] = "";
                Set(p, "AUTOPOPULATE_FLAG", P(8));
                Set(p, "STATUS", P(9));
                p["GENERATED_DESCRIPTION"] = Describe(p);
                p["DEF_LAST_UPDATED_BY"] = S.UserName;
                p["DT_DEF_LAST_UPDATED"] = DateTime.Now;
                DataTable t = PanelDef(owner, (int)p["PANEL_IEN"]);
                S.Server.Raise("BQI REFRESH PANEL LIST", t.Rows[0]["PANEL_ID"].ToString(), S);
                return t;
            }

            private static string Describe(DataRow p)
            {
                string type = p["SOURCE_TYPE"].ToString();
                string src = type == "M" ? "Manual" : type == "Y" ? "My Patients" : p["SOURCE_NAME"].ToString();
                string filters = p["FILTERS"].ToString().Replace(FS, ';').Replace(GS, ',').Replace(SUB, ' ');
                return src + (filters == "" ? "" : " where " + filters);
            }

            private DataTable PatientList(string owner, string ien, string dfns, bool memberColumns)
            {
                DataRow p = PanelChecked(owner, ien);
                DataTable t = new DataTable("Result");
                string[] cols = { "DFN", "PN", "HRN", "SEX", "AGE", "DOB", "COM", "DPCP", "FLAG_INDICATOR", "SENS_FLAG", "COMM_FLAG" };
                List<string[]> spec = cols.Select(c => new string[] { c, c }).ToList();
                t = Shape(null, spec);
                t.Columns["DFN"].DataType = typeof(int);
                t.Columns.Add("HIDE_MANUAL");
                t.Columns.Add("MFLG");
                t.Columns.Add("PADD", typeof(DateTime));
                List<DataRow> members = Members(p, false).ToList();
                IEnumerable<string> wanted = dfns == "" ? members.Select(m => m["DFN"].ToString()) : dfns.Split(FS);
                foreach (string dfn in wanted)
                {
                    DataRow pat = Patient(dfn);
                    if (pat == null) continue;
                    AddRow(t, spec, null, pat);
                    DataRow m = members.FirstOrDefault(x => x["DFN"].ToString() == dfn);
                    if (m == null) continue;
                    DataRow o = t.Rows[t.Rows.Count - 1];
                    o["HIDE_MANUAL"] = m["HIDE_MANUAL"];
                    o["MFLG"] = m["MFLG"];
                    o["PADD"] = m["PADD"];
                }
                return t;
            }

            private DataTable DfnList()
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("DFN", typeof(int));
                foreach (DataRow m in Members(PanelChecked(P(1), P(2)), true)) t.Rows.Add(m["DFN"]);
                return t;
            }

            /// <summary>
            /// Panel members joined with a per-patient table: owner^ien^[KEYS...]^[dfn FS dfn];
            /// COLS lists the output columns (patient columns fill in what the table lacks).
            /// </summary>
            private DataTable PanelJoin(DataRow rule, bool inner)
            {
                DataRow panel = PanelChecked(P(1), P(2));
                string tableName = rule["TABLE"].ToString();
                DataTable src = tableName == "" ? null : T(tableName);
                int next = 3;
                List<KeySpec> keys = Keys(rule["KEYS"].ToString(), ref next);
                string dfns = P(next);
                List<string[]> cols = Columns(new DataTable(), rule["COLS"].ToString());
                if (src != null)
                {
                    foreach (DataColumn c in src.Columns)
                    {
                        if (c.ColumnName != "DFN" && !keys.Any(k => k.Col == c.ColumnName) && !cols.Any(x => x[1] == c.ColumnName)) cols.Add(new string[] { c.ColumnName, c.ColumnName });
                    }
                }
                DataTable t = Shape(src, cols);
                if (t.Columns.Contains("DFN")) t.Columns["DFN"].DataType = typeof(int);
                List<string> wanted = dfns == "" ? null : dfns.Split(FS).ToList();
                foreach (DataRow m in Members(panel, true))
                {
                    if (wanted != null && !wanted.Contains(m["DFN"].ToString())) continue;
                    DataRow pat = Patient(m["DFN"]);
                    if (pat == null) continue;
                    List<DataRow> rows = src == null ? new List<DataRow>() : Select(src, keys).Where(r => r["DFN"].ToString() == m["DFN"].ToString()).ToList();
                    if (rows.Count == 0 && !inner) AddJoined(t, cols, null, pat);
                    foreach (DataRow r in rows) AddJoined(t, cols, r, pat);
                }
                // The register's table fields (CODE_TYPE T) go as "IEN FS name", the name looked up in the field's file.
                foreach (DataRow f in T("FieldDefs").Select("CODE_TYPE = 'T'").Where(f => keys.Any(k => k.Col == "REGISTER" && k.Value == f["VFILE_NAME"].ToString())))
                    foreach (DataRow o in t.Rows)
                        foreach (DataRow l in T("Lookups").Select("FILE = '" + f["TABLE"] + "' AND IEN = '" + o[f["CODE"].ToString()].ToString().Replace("'", "''") + "'")) o[f["CODE"].ToString()] += FS + l["Column1"].ToString();
                return t;
            }

            /// <summary>owner^ien^register: the reminders of the panel's patients on that register.</summary>
            private DataTable RegisterReminders()
            {
                DataTable t = PanelJoin(T("Rules").Rows.Find(Name), false);
                foreach (DataRow dr in t.Select()) if (T("RegisterData").Select("DFN = " + dr["DFN"] + " AND REGISTER = '" + P(3).Replace("'", "''") + "'").Length == 0) dr.Delete();
                t.AcceptChanges();
                return t;
            }

            private void AddJoined(DataTable t, List<string[]> cols, DataRow src, DataRow pat)
            {
                DataRow o = t.NewRow();
                for (int i = 0; i < cols.Count; i++)
                {
                    object v = src != null && src.Table.Columns.Contains(cols[i][1]) ? src[cols[i][1]] : PatientValue(pat, cols[i][1]);
                    o[i] = v == DBNull.Value && t.Columns[i].DataType == typeof(string) ? "" : v;
                }
                t.Rows.Add(o);
            }

            private DataTable ManualAddRemove()
            {
                DataRow p = PanelChecked(P(1), P(2));
                DataTable members = T("Members");
                foreach (string dfn in P(4).Split(new char[] { FS }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (Patient(dfn) == null) return Result(0, "Patient " + dfn + " does not exist.");
                    DataRow[] rows = members.Select("OWNER = " + p["OWNER"] + " AND PANEL_IEN = " + p["PANEL_IEN"] + " AND DFN = " + int.Parse(dfn));
                    DataRow m = rows.Length > 0 ? rows[0] : null;
                    if (P(3) == "A")
                    {
                        if (m == null) members.Rows.Add(p["OWNER"], p["PANEL_IEN"], int.Parse(dfn), "A", "Y", DateTime.Now);
                        else if (m["HIDE_MANUAL"].ToString() == "R") m["HIDE_MANUAL"] = "";
                    }
                    else if (m != null)
                    {
                        if (m["HIDE_MANUAL"].ToString() == "A") m.Delete();
                        else m["HIDE_MANUAL"] = "R";
                    }
                }
                members.AcceptChanges();
                p["PATIENT_LIST_UPDATED_BY"] = S.UserName;
                p["DT_PATIENT_LIST_UPDATED"] = DateTime.Now;
                S.Server.Raise("BQI REFRESH PANEL LIST", PanelId(p["OWNER"], p["PANEL_IEN"]), S);
                return Result(1, "");
            }

            /// <summary>Evaluates the panel's source and filters against the patient table.</summary>
            private DataTable Populate(int owner, int ien, bool keepManual)
            {
                DataRow p = Panel(owner, ien);
                if (p == null) throw new Exception("RPC Call Failed: panel " + owner + "^" + ien + " does not exist.");
                DataTable members = T("Members");
                List<DataRow> old = Members(p, false);
                HashSet<int> removed = new HashSet<int>(old.Where(m => keepManual && m["HIDE_MANUAL"].ToString() == "R").Select(m => (int)m["DFN"]));
                HashSet<int> manual = new HashSet<int>(old.Where(m => (keepManual || p["SOURCE_TYPE"].ToString() == "M") && m["HIDE_MANUAL"].ToString() == "A").Select(m => (int)m["DFN"]));
                HashSet<int> found = p["SOURCE_TYPE"].ToString() == "M" ? new HashSet<int>() : Evaluate(p);
                foreach (DataRow m in old)
                {
                    int dfn = (int)m["DFN"];
                    if (!manual.Contains(dfn) && !removed.Contains(dfn) && !found.Contains(dfn)) m.Delete();
                }
                foreach (int dfn in found)
                {
                    if (!old.Any(m => m.RowState != DataRowState.Deleted && (int)m["DFN"] == dfn)) members.Rows.Add(owner, ien, dfn, "", "", DateTime.Now);
                }
                members.AcceptChanges();
                p["DT_LAST_POPULATED"] = DateTime.Now;
                p["POPULATED_BY"] = S.UserName;
                p["AUTO_STATUS"] = "";
                S.Server.Raise("BQI REFRESH PANEL LIST", PanelId(owner, ien), null);
                return Result(1, "");
            }

            private HashSet<int> Evaluate(DataRow p)
            {
                Dictionary<string, string[]> prm = ParsePairs(p["PARAMS"].ToString());
                HashSet<int> result = new HashSet<int>();
                foreach (DataRow pat in T("Patients").Rows)
                {
                    int dfn = (int)pat["DFN"];
                    string type = p["SOURCE_TYPE"].ToString();
                    string source = p["SOURCE_NAME"].ToString();
                    if (type == "Y" && !MyPatient(p["OWNER"].ToString(), pat)) continue;
                    if (source == "PATIENTS ASSIGNED TO" && prm.ContainsKey("PROV") && !Assigned(prm, pat)) continue;
                    if (source == "RPMS REGISTER PATIENTS" && !OnRegister(prm, dfn)) continue;
                    if (source.StartsWith("SCHEDULED APPTS BY") && !HasAppt(prm, dfn)) continue;
                    if (source == "EHR PERSONAL LIST" && !(prm.ContainsKey("EHRPLIEN") && prm["EHRPLIEN"].Any(l => T("ListPatients").Select("LIST = 'EHR " + l.Replace("'", "''") + "' AND DFN = " + dfn).Length > 0))) continue;
                    if (type == "Q" && T("ListPatients").Select("LIST = 'QMAN " + source.Replace("'", "''") + "' AND DFN = " + dfn).Length == 0) continue;
                    if (FilterMatch(p["FILTERS"].ToString(), pat)) result.Add(dfn);
                }
                return result;
            }

            /// <summary>REG (register IEN, @Registers) and STAT (its status codes) against the patient's registers.</summary>
            private bool OnRegister(Dictionary<string, string[]> prm, int dfn)
            {
                string reg = prm.ContainsKey("REG") ? prm["REG"][0] : "";
                DataRow r = T("@Registers").Rows.Find(reg);
                string[] stats = prm.ContainsKey("STAT") ? T("RegisterStatuses").Select("REG_IEN = '" + reg.Replace("'", "''") + "'")
                    .Where(x => prm["STAT"].Contains(x["STATUS_CODE"].ToString())).Select(x => x["STATUS_NAME"].ToString()).ToArray() : null;
                return T("PatRegisters").Select("DFN = " + dfn).Any(x => (r == null || x["REG_CAT"].ToString() == r["REG_NAME"].ToString())
                    && (stats == null || stats.Contains(x["REG_STAT"].ToString())));
            }

            /// <summary>HLOC (clinic IENs) or CLIN (clinic stop IENs, a clinic's STOP), RANGE (the timeframe's text) or FROM/THRU, APTYPE against the patient's appointments; the data's appointments are all Active.</summary>
            private bool HasAppt(Dictionary<string, string[]> prm, int dfn)
            {
                string[] clinics = prm.ContainsKey("HLOC") ? prm["HLOC"].Select(h => T("@HospitalLocations").Rows.Find(h)).Where(h => h != null).Select(h => h["Column1"].ToString()).ToArray() : null;
                if (prm.ContainsKey("CLIN")) clinics = T("@HospitalLocations").Rows.Cast<DataRow>().Where(h => prm["CLIN"].Contains(h["STOP"].ToString())).Select(h => h["Column1"].ToString()).ToArray();
                if (prm.ContainsKey("APTYPE") && !prm["APTYPE"].Any(a => T("@ApptTypes").Rows.Find(a) != null && T("@ApptTypes").Rows.Find(a)["Column1"].ToString() == "Active")) return false;
                int dow = (int)DateTime.Today.DayOfWeek;
                string[] ranges = { "Today", "Tomorrow", "This Week", "Next Week", "Next 30 Days", "Yesterday", "Last Week", "Last 2 Weeks", "Last 30 Days" };
                int[] from = { 0, 1, -dow, 7 - dow, 0, -1, -7 - dow, -14, -30 }, thru = { 0, 1, 6 - dow, 13 - dow, 30, -1, -1 - dow, 0, 0 };
                int n = prm.ContainsKey("RANGE") ? Array.IndexOf(ranges, prm["RANGE"][0]) : -1;
                DateTime start = n >= 0 ? DateTime.Today.AddDays(from[n]) : prm.ContainsKey("FROM") ? ((DateTime)Database.Parse(prm["FROM"][0], typeof(DateTime))).Date : DateTime.MinValue;
                DateTime end = n >= 0 ? DateTime.Today.AddDays(thru[n] + 1) : prm.ContainsKey("THRU") ? ((DateTime)Database.Parse(prm["THRU"][0], typeof(DateTime))).Date.AddDays(1) : DateTime.MaxValue;
                return T("Appts").Select("DFN = " + dfn).Any(a => (clinics == null || clinics.Contains(a["CLINIC"].ToString())) && (DateTime)a["AP_DATE"] >= start && (DateTime)a["AP_DATE"] < end);
            }

            /// <summary>My Patients: any of the owner's definitions (BQI SET USER MY PATIENTS DEF) names the patient.</summary>
            private bool MyPatient(string owner, DataRow pat)
            {
                foreach (DataRow d in T("UserMyPatDef").Select("DUZ = '" + owner.Replace("'", "''") + "' AND PARMS <> ''"))
                {
                    Dictionary<string, string[]> prm = ParsePairs(d["PARMS"].ToString());
                    string[] prov = prm.ContainsKey("PROV") ? prm["PROV"] : new string[0];
                    string source = d["SOURCE_NAME"].ToString();
                    if (source == "MY PATIENTS-DPCP" && prov.Contains(pat["DPCP_IEN"].ToString())) return true;
                    if (source.StartsWith("MY PATIENTS-PRIMARY") && Visited(prov, prm, "TMFRAME", "VISITS", pat)) return true;
                    if ((source == "MY PATIENTS-SPECIALTY PROVIDER" || source == "MY PATIENTS-CASE MANAGER") && Specialty(prov, prm, pat)) return true;
                }
                return false;
            }

            /// <summary>PATIENTS ASSIGNED TO: PROV as the patient's DPCP, specialty provider (SPEC types) or visit provider (PVISITS in PTMFRAME, PSVISITS in PSTMFRAM), by TYPE.</summary>
            private bool Assigned(Dictionary<string, string[]> prm, DataRow pat)
            {
                string[] types = prm.ContainsKey("TYPE") ? prm["TYPE"] : new string[0];
                return (types.Contains("DPCP") && prm["PROV"].Contains(pat["DPCP_IEN"].ToString())) || (types.Contains("SPEC") && Specialty(prm["PROV"], prm, pat))
                    || (types.Contains("PRIM") && Visited(prm["PROV"], prm, "PTMFRAME", "PVISITS", pat)) || (types.Contains("PRSC") && Visited(prm["PROV"], prm, "PSTMFRAM", "PSVISITS", pat));
            }

            /// <summary>At least the visits count of visits with one of the providers in the timeframe.</summary>
            private bool Visited(string[] prov, Dictionary<string, string[]> prm, string tmframe, string count, DataRow pat)
            {
                string tf = prm.ContainsKey(tmframe) ? prm[tmframe][0] : "ALL";
                DateTime since = tf.StartsWith("T-") ? (DateTime)Database.Parse(tf, typeof(DateTime)) : DateTime.MinValue;
                int visits = T("Visits").Select("DFN = " + pat["DFN"]).Count(v => prov.Any(x => UserName(x) == v["VST_PROV"].ToString()) && (DateTime)v["VST_DT"] >= since);
                return visits >= int.Parse(prm.ContainsKey(count) ? prm[count][0] : "1", CultureInfo.InvariantCulture);
            }

            private bool Specialty(string[] prov, Dictionary<string, string[]> prm, DataRow pat)
            {
                string[] roles = prm.ContainsKey("SPEC") ? prm["SPEC"] : new string[] { "3" };
                return T("Providers").Select("DFN = " + pat["DFN"]).Any(r => prov.Contains(r["BQIPROV"].ToString()) && roles.Select(RoleName).Contains(r["BQIPROLE"].ToString()));
            }

            private string RoleName(string key)
            {
                DataRow role = T("@SpecialtyProviderTypes").Rows.Find(key);
                return role == null ? key : role["Column1"].ToString();
            }

            private static Dictionary<string, string[]> ParsePairs(string s)
            {
                Dictionary<string, string[]> d = new Dictionary<string, string[]>();
                foreach (string pair in s.Split(new char[] { FS }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) d[pair.Substring(0, eq)] = pair.Substring(eq + 1).Split(GS);
                }
                return d;
            }

            private bool FilterMatch(string filters, DataRow pat)
            {
                Dictionary<string, string[]> f = ParsePairs(filters);
                if (f.ContainsKey("SEX") && !f["SEX"].Contains(pat["SEX"].ToString())) return false;
                if (f.ContainsKey("COMM") && !f["COMM"].Any(c => CommunityName(c) == pat["COMMUNITY"].ToString())) return false;
                if (f.ContainsKey("DEC") && f["DEC"][0] == "L" && pat["DOD"] != DBNull.Value) return false;
                if (f.ContainsKey("DEC") && f["DEC"][0] == "D" && pat["DOD"] == DBNull.Value) return false;
                if (f.ContainsKey("BEN") && !f["BEN"].Contains(pat["BEN"].ToString())) return false;
                if (f.ContainsKey("AGE") && !f["AGE"].All(a => AgeMatch(a, AgeDays(pat)))) return false;
                if (f.ContainsKey("PLIDEN") && !f["PLIDEN"].Any(pl => InPanel(pl, (int)pat["DFN"]))) return false;
                // A community taxonomy stands for its communities.
                DataRow tax = f.ContainsKey("COMMTX") ? T("@CommunityTaxonomies").Rows.Find(f["COMMTX"][0]) : null;
                if (f.ContainsKey("COMMTX") && (tax == null || !tax["COMMUNITIES"].ToString().Split(GS).Any(c => CommunityName(c) == pat["COMMUNITY"].ToString()))) return false;
                // "Both living and deceased": the date of death range bounds the deceased ones only.
                bool bounded = pat["DOD"] != DBNull.Value || !f.ContainsKey("DEC") || f["DEC"][0] != "B";
                if (bounded && f.ContainsKey("DECFDT") && (pat["DOD"] == DBNull.Value || (DateTime)pat["DOD"] < ((DateTime)Database.Parse(f["DECFDT"][0], typeof(DateTime))).Date)) return false;
                if (bounded && f.ContainsKey("DECTDT") && (pat["DOD"] == DBNull.Value || ((DateTime)pat["DOD"]).Date > (DateTime)Database.Parse(f["DECTDT"][0], typeof(DateTime)))) return false;
                if (f.ContainsKey("DXCAT") && !(f.ContainsKey("DXOP") ? f["DXCAT"].All(c => HasDxCat(c, pat)) : f["DXCAT"].Any(c => HasDxCat(c, pat)))) return false;
                string[] visitKeys = { "PROV", "FROM", "THRU", "RANGE", "NUMVIS", "CLIN" };
                if (visitKeys.Any(f.ContainsKey) && !VisitsMatch(f, pat)) return false;
                return true;
            }

            /// <summary>DXCAT value: tag IEN, then EM "DXSTAT=" and the status codes joined by CAN; the patient has the tag in one of them.</summary>
            private bool HasDxCat(string crit, DataRow pat)
            {
                string[] parts = crit.Split((char)25);
                string[] stats = parts.Length > 1 ? parts[1].Substring(parts[1].IndexOf('=') + 1).Split((char)24) : null;
                return T("PatDxCats").Select("DFN = " + pat["DFN"] + " AND DIAG_CAT_IEN = " + int.Parse(parts[0])).Any(r => stats == null || stats.Contains(r["STATUS"].ToString()));
            }

            /// <summary>Visit filters: the patient's visits with PROV, in FROM..THRU or the RANGE, at a CLIN stop, counted against NUMVIS (else at least one).</summary>
            private bool VisitsMatch(Dictionary<string, string[]> f, DataRow pat)
            {
                string[] ranges = { "Last Week", "Last 2 Weeks", "Last Month", "Last 6 Months", "Last Year" };
                string[] codes = { "T-7", "T-14", "T-1M", "T-6M", "T-12M" };
                int n = f.ContainsKey("RANGE") ? Array.IndexOf(ranges, f["RANGE"][0]) : -1;
                DateTime start = n >= 0 ? (DateTime)Database.Parse(codes[n], typeof(DateTime)) : f.ContainsKey("FROM") ? ((DateTime)Database.Parse(f["FROM"][0], typeof(DateTime))).Date : DateTime.MinValue;
                DateTime end = n >= 0 ? DateTime.Today.AddDays(1) : f.ContainsKey("THRU") ? ((DateTime)Database.Parse(f["THRU"][0], typeof(DateTime))).Date.AddDays(1) : DateTime.MaxValue;
                int visits = T("Visits").Select("DFN = " + pat["DFN"]).Count(v => (!f.ContainsKey("PROV") || f["PROV"].Any(x => UserName(x) == v["VST_PROV"].ToString()))
                    && (!f.ContainsKey("CLIN") || f["CLIN"].Contains(v["VST_STOP"].ToString())) && (DateTime)v["VST_DT"] >= start && (DateTime)v["VST_DT"] < end);
                if (!f.ContainsKey("NUMVIS")) return visits > 0;
                // Counts take the age operators without a unit; two bounds are a range, "<" and ">" (out of range) either one.
                Func<string, bool> ok = c => AgeMatch(c + "DYS", visits);
                return f["NUMVIS"].Length == 2 && f["NUMVIS"][0].StartsWith("<") ? f["NUMVIS"].Any(ok) : f["NUMVIS"].All(ok);
            }

            private string CommunityName(string ien)
            {
                DataRow c = T("@AllCommunities").Rows.Find(ien);
                return c == null ? ien : c["Column1"].ToString();
            }

            /// <summary>AGE criteria as the panel definition builds them: [']op number [YRS|MOS|DYS].</summary>
            private static bool AgeMatch(string crit, int days)
            {
                bool not = crit.StartsWith("'");
                crit = crit.TrimStart('\'');
                string op = crit.Substring(0, 1) == "=" || crit.Substring(0, 1) == "<" || crit.Substring(0, 1) == ">" ? crit.Substring(0, 1) : "=";
                if (crit.Length > 1 && crit[1] == '=') op += "=";
                string rest = crit.Substring(op == "=" && crit[0] != '=' ? 0 : op.Length).ToUpper();
                double unit = 365.25;
                if (rest.EndsWith("MOS")) unit = 30.44;
                if (rest.EndsWith("DYS")) unit = 1;
                rest = rest.Replace("YRS", "").Replace("MOS", "").Replace("DYS", "").Trim();
                double value = double.Parse(rest, CultureInfo.InvariantCulture);
                double age = Math.Floor(days / unit);
                bool ok = op == "<" ? age < value : op == ">" ? age > value : op == "<=" ? age <= value : op == ">=" ? age >= value : age == value;
                return not ? !ok : ok;
            }

            private bool InPanel(string ident, int dfn)
            {
                string owner = ident.Split(SUB)[0];
                string name = ident.Contains(SUB) ? ident.Split(SUB)[1] : "";
                foreach (DataRow p in T("Panels").Select("OWNER = " + int.Parse(owner)))
                {
                    if (p["PANEL_NAME"].ToString() == name && Members(p, true).Any(m => (int)m["DFN"] == dfn)) return true;
                }
                return false;
            }

            private DataTable DeletePanel(string owner, string ien)
            {
                DataRow p = Panel(int.Parse(owner), int.Parse(ien));
                if (p == null) return Result(0, "Panel " + owner + "^" + ien + " does not exist.");
                string where = "OWNER = " + p["OWNER"] + " AND PANEL_IEN = " + p["PANEL_IEN"];
                foreach (string table in new string[] { "Members", "Shares", "PanelViews" })
                {
                    foreach (DataRow dr in T(table).Select(where)) dr.Delete();
                    T(table).AcceptChanges();
                }
                string id = PanelId(p["OWNER"], p["PANEL_IEN"]);
                p.Delete();
                T("Panels").AcceptChanges();
                S.Server.Raise("BQI REFRESH PANEL LIST", id, S);
                return Result(1, "");
            }

            /// <summary>owner^origIEN^curIEN^[newName]: the edited copy takes the original's name and shares.</summary>
            private DataTable ReplacePanel()
            {
                DataRow orig = PanelChecked(P(1), P(2));
                DataRow cur = PanelChecked(P(1), P(3));
                string name = P(4) == "" ? orig["PANEL_NAME"].ToString() : P(4);
                foreach (DataRow sh in T("Shares").Select("OWNER = " + orig["OWNER"] + " AND PANEL_IEN = " + orig["PANEL_IEN"])) sh["PANEL_IEN"] = cur["PANEL_IEN"];
                DeletePanel(P(1), P(2));
                cur["PANEL_NAME"] = name;
                cur["STATUS"] = "";
                cur["ORIG_IEN"] = DBNull.Value;
                S.Server.Raise("BQI REFRESH PANEL LIST", S.Duz + "0000", S);
                return Result(1, "");
            }

            private DataTable FilterPanels()
            {
                DataRow p = PanelChecked(P(1), P(2));
                string ident = p["OWNER"] + SUB.ToString() + p["PANEL_NAME"];
                DataTable t = new DataTable("Result");
                t.Columns.Add("OWNER", typeof(int));
                t.Columns.Add("PANEL_IEN", typeof(int));
                t.Columns.Add("PANEL_NAME");
                foreach (DataRow other in T("Panels").Rows)
                {
                    string[] pl;
                    if (ParsePairs(other["FILTERS"].ToString()).TryGetValue("PLIDEN", out pl) && pl.Contains(ident)) t.Rows.Add(other["OWNER"], other["PANEL_IEN"], other["PANEL_NAME"]);
                }
                return t;
            }

            /// <summary>owner^ien^duz^A|U|D^access^start^end^layouts</summary>
            private DataTable UpdateShare()
            {
                DataRow p = PanelChecked(P(1), P(2));
                DataTable shares = T("Shares");
                DataRow[] rows = shares.Select("OWNER = " + p["OWNER"] + " AND PANEL_IEN = " + p["PANEL_IEN"] + " AND SHARE_DUZ = '" + P(3).Replace("'", "") + "'");
                if (P(4) == "D")
                {
                    foreach (DataRow dr in rows) dr.Delete();
                    shares.AcceptChanges();
                }
                else
                {
                    if (T("Accounts").Rows.Find(int.Parse(P(3))) == null) return Result(0, "User " + P(3) + " does not exist.");
                    DataRow sh = rows.Length > 0 ? rows[0] : shares.Rows.Add(p["OWNER"], p["PANEL_IEN"], P(3));
                    sh["SHARE_USER_NAME"] = UserName(P(3));
                    Set(sh, "SHARE_ACCESS", P(5));
                    Set(sh, "SHARE_START_DT", P(6));
                    Set(sh, "SHARE_END_DT", P(7));
                    Set(sh, "SHARE_LAYOUTS", P(8));
                }
                S.Server.Raise("BQI REFRESH PANEL LIST", P(3) + "0000", S);
                return Result(1, "");
            }

            private DataTable PanelsByPatient()
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("PANEL_ID");
                t.Columns.Add("OWNER", typeof(int));
                t.Columns.Add("PANEL_IEN", typeof(int));
                t.Columns.Add("PANEL_NAME");
                t.Columns.Add("PANEL_DESCRIPTION");
                foreach (DataRow p in T("Panels").Rows)
                {
                    if (ShareAccess(p) == "" || p["STATUS"].ToString() != "") continue;
                    if (Members(p, true).Any(m => m["DFN"].ToString() == P(1))) t.Rows.Add(PanelId(p["OWNER"], p["PANEL_IEN"]), p["OWNER"], p["PANEL_IEN"], p["PANEL_NAME"], p["PANEL_DESCRIPTION"]);
                }
                t.PrimaryKey = new DataColumn[] { t.Columns["PANEL_ID"] };
                return t;
            }

            // ---------- flags ----------

            /// <summary>A|S^owner^ien^dfn: the user's flags for a panel's patients or one patient; S = shown only.</summary>
            private DataTable Flags()
            {
                HashSet<string> dfns = null;
                if (P(2) != "") dfns = new HashSet<string>(Members(PanelChecked(P(2), P(3)), true).Select(m => m["DFN"].ToString()));
                if (P(4) != "") dfns = new HashSet<string>(new string[] { P(4) });
                DataTable t = new DataTable("Result");
                t.Columns.Add("FLAG_DEF_IEN", typeof(int));
                t.Columns.Add("FLAG_IEN", typeof(int));
                t.Columns.Add("DFN", typeof(int));
                t.Columns.Add("FLAG_ACTION");
                t.Columns.Add("FLAG_STATUS");
                t.Columns.Add("FLAG_DATE", typeof(DateTime));
                t.Columns.Add("FLAG_DESC");
                t.Columns.Add("PATIENT_NAME");
                t.Columns.Add("HRN");
                t.Columns.Add("AGE");
                t.Columns.Add("SENS_FLAG");
                foreach (DataRow f in T("Flags").Select("DUZ = " + S.Duz))
                {
                    if (dfns != null && !dfns.Contains(f["DFN"].ToString())) continue;
                    if (P(1) == "S" && f["FLAG_STATUS"].ToString() != "S") continue;
                    DataRow pat = Patient(f["DFN"]);
                    t.Rows.Add(f["FLAG_DEF_IEN"], f["FLAG_IEN"], f["DFN"], f["FLAG_STATUS"].ToString() == "S" ? "H" : "S", f["FLAG_STATUS"], f["FLAG_DATE"], f["FLAG_DESC"],
                        pat["PATIENT_NAME"], pat["HRN"], Age(pat), pat["SENSITIVE_INDICATOR"]);
                }
                return t;
            }

            private DataTable UpdateFlags()
            {
                DataRow[] rows = T("Flags").Select("DUZ = " + S.Duz + " AND FLAG_DEF_IEN = " + int.Parse(P(1)) + " AND FLAG_IEN = " + int.Parse(P(2)) + " AND DFN = " + int.Parse(P(3)));
                if (rows.Length == 0) return Result(0, "Flag not found.");
                rows[0]["FLAG_STATUS"] = P(4);
                return Result(1, "");
            }

            private DataTable FlagIndByDfn()
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("OWNER", typeof(int));
                t.Columns.Add("PANEL_IEN", typeof(int));
                t.Columns.Add("PANEL_ID");
                t.Columns.Add("FLAG_INDICATOR");
                string ind = FlagIndicator(int.Parse(P(1)));
                foreach (DataRow p in T("Panels").Rows)
                {
                    if (ShareAccess(p) != "" && Members(p, true).Any(m => m["DFN"].ToString() == P(1))) t.Rows.Add(p["OWNER"], p["PANEL_IEN"], PanelId(p["OWNER"], p["PANEL_IEN"]), ind);
                }
                return t;
            }

            // ---------- users ----------

            private static readonly string[] RoleKeys = { "BQIZACCESS", "BQIZCMED", "BQIZCUSR", "BQIZMGR", "BQIZTXED" };

            private DataTable UserRoles()
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("BQIUSER");
                t.Columns.Add("BQIRPC");
                foreach (string k in RoleKeys) t.Columns.Add(k);
                t.Columns.Add("EDIT_CANDIDATE");
                t.Columns.Add("TAX_CANDIDATE");
                foreach (DataRow u in T("Accounts").Rows)
                {
                    if (P(1) != "" && u["DUZ"].ToString() != P(1)) continue;
                    List<string> keys = u["KEYS"].ToString().Split(',').ToList();
                    // The list holds the users given an iCare key, as User Access gives them.
                    if (P(1) == "" && !RoleKeys.Any(keys.Contains)) continue;
                    DataRow o = t.NewRow();
                    o["BQIUSER"] = u["DUZ"] + FS.ToString() + u["NAME"];
                    o["BQIRPC"] = keys.Contains("BQIRPC") ? "Y" : "N";
                    foreach (string k in RoleKeys) o[k] = keys.Contains(k) ? "Y" : "N";
                    o["EDIT_CANDIDATE"] = u["PROVIDER"].ToString() == "P" ? "Y" : "N";
                    o["TAX_CANDIDATE"] = keys.Contains("BQIZACCESS") ? "Y" : "N";
                    t.Rows.Add(o);
                }
                return t;
            }

            private DataTable UpdateUserRoles()
            {
                if (!S.HasKey("BQIZMGR")) return Result(0, "Only a holder of the BQIZMGR key may change user roles.");
                DataRow u = T("Accounts").Rows.Find(int.Parse(P(1).Split(FS)[0]));
                if (u == null) return Result(0, "User " + P(1) + " does not exist.");
                List<string> keys = u["KEYS"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                foreach (KeyValuePair<string, string[]> kv in ParsePairs(P(2)))
                {
                    keys.Remove(kv.Key);
                    if (kv.Value[0] == "Y") keys.Add(kv.Key);
                }
                u["KEYS"] = string.Join(",", keys.ToArray());
                return Result(1, "");
            }

            /// <summary>The user's preferences; PANEL_ID names the start-up panel.</summary>
            private DataTable UserPrefs()
            {
                DataTable t = Read(T("Rules").Rows.Find(Name));
                t.Columns.Add("PANEL_ID").SetOrdinal(3);
                foreach (DataRow dr in t.Rows)
                {
                    int owner, ien;
                    dr["PANEL_ID"] = int.TryParse(dr["OWNER"].ToString(), out owner) && int.TryParse(dr["PANEL_IEN"].ToString(), out ien) ? PanelId(owner, ien) : "";
                }
                return t;
            }

            // ---------- clinical writes ----------

            /// <summary>dfn^tagIEN^status^^^commentIEN^freeText: sets the tag status and adds a history row.</summary>
            private DataTable UpdateDxCat()
            {
                int dfn = int.Parse(P(1));
                int tag = int.Parse(P(2));
                DataTable cats = T("PatDxCats");
                DataRow[] rows = cats.Select("DFN = " + dfn + " AND DIAG_CAT_IEN = " + tag);
                DataRow dr = rows.Length > 0 ? rows[0] : cats.Rows.Add(dfn, tag);
                DataRow tagRow = T("@DxCats").Rows.Find(tag.ToString());
                if (tagRow != null) dr["DIAG_CAT"] = tagRow["Column1"];
                DataRow comment = P(6) == "" ? null : T("@TagComments").Rows.Find(P(6));
                dr["STATUS"] = P(3);
                dr["STATUS_LASTUPDATE"] = DateTime.Now;
                dr["CAT_LAST_UPDATED"] = DateTime.Now;
                dr["UPDATED_BY"] = S.UserName;
                dr["COMMENT"] = comment == null ? "" : comment["Column1"].ToString();
                dr["OTHER_COMMENT"] = P(7);
                T("DxHistory").Rows.Add(dfn, tag, P(3), DateTime.Now, (comment == null ? P(7) : comment["Column1"].ToString()), dr["FACTOR"], "", dr["PROB_VISIT_IEN"], dr["COMPLIANCE_VALUE"]);
                return Result(1, "");
            }

            private DataTable DxTagValidation()
            {
                DataTable t = Result(1, "");
                t.Columns.Add("HANDLER");
                DataRow status = T("@TagStatuses").Rows.Find(P(3));
                if (status == null || status["FLAG"].ToString() != "Y")
                {
                    t.Rows[0]["RESULT"] = 0;
                    t.Rows[0]["MSG"] = "Status " + P(3) + " cannot be chosen for a diagnostic tag.";
                }
                return t;
            }

            /// <summary>register^dfn^iens^A|E|D^CODE=v FS ...: one register record per patient and register.</summary>
            private DataTable SaveRegisterData()
            {
                DataTable data = T("RegisterData");
                DataRow[] rows = data.Select("DFN = " + int.Parse(P(2)) + " AND REGISTER = '" + P(1).Replace("'", "''") + "'");
                DataRow dr = rows.Length > 0 ? rows[0] : null;
                if (P(4) == "D")
                {
                    if (dr != null)
                    {
                        dr.Delete();
                        data.AcceptChanges();
                    }
                    // The patient's RPMS register (PatRegisters) goes with the record, and comes with it below.
                    foreach (DataRow reg in T("PatRegisters").Select("DFN = " + int.Parse(P(2)) + " AND REG_CAT = '" + P(1).ToUpperInvariant().Replace("'", "''") + "'")) reg.Delete();
                    T("PatRegisters").AcceptChanges();
                    return Result(1, "");
                }
                if (dr == null)
                {
                    dr = data.Rows.Add(int.Parse(P(2)), P(1));
                    dr["BKMIENS"] = NextId(data, "BKMIENS") + ",";
                    T("PatRegisters").Rows.Add(dr["DFN"], "", P(1).ToUpperInvariant() + " REGISTER", DateTime.Today, P(1).ToUpperInvariant());
                }
                SetPairs(dr, P(5));
                // The patient's RPMS register (PatRegisters) takes the register's status as its choice's text.
                foreach (DataRow c in T("Choices").Select("VFILE_NAME = '" + P(1).Replace("'", "''") + "' AND CODE LIKE '%STAT'"))
                {
                    if (dr[c["CODE"].ToString()].ToString() != c["CHOICE_CODE"].ToString()) continue;
                    foreach (DataRow reg in T("PatRegisters").Select("DFN = " + dr["DFN"] + " AND REG_CAT = '" + P(1).ToUpperInvariant().Replace("'", "''") + "'")) reg["REG_STAT"] = c["CHOICE_TEXT"];
                }
                DataTable t = Result(1, "");
                t.Columns.Add("BKMIENS");
                t.Rows[0]["BKMIENS"] = dr["BKMIENS"];
                return t;
            }

            /// <summary>dfn^providerIEN|@^role</summary>
            private DataTable UpdateDesignatedProvider()
            {
                DataTable provs = T("Providers");
                // The role comes as the name the record shows (or its number).
                string role = RoleName(P(3));
                DataRow[] rows = provs.Select("DFN = " + int.Parse(P(1)) + " AND BQIPROLE = '" + role.Replace("'", "''") + "'");
                foreach (DataRow dr in rows) dr.Delete();
                provs.AcceptChanges();
                if (P(2) != "@" && P(2) != "")
                {
                    provs.Rows.Add(int.Parse(P(1)), NextId(provs, "VIEN").ToString(), role, role, P(2), UserName(P(2)), DateTime.Today);
                    if (role == "Designated Primary Provider")
                    {
                        Patient(P(1))["DPCP"] = UserName(P(2));
                        Patient(P(1))["DPCP_IEN"] = int.Parse(P(2));
                    }
                }
                return Result(1, "");
            }

            private DataTable UpdateCommTaxonomy()
            {
                Dictionary<string, string[]> f = ParsePairs(P(1));
                string name = f.ContainsKey("AMQQTNAR") ? f["AMQQTNAR"][0] : "";
                if (name == "") return Result(0, "A taxonomy name is required.");
                DataTable tax = T("@CommunityTaxonomies");
                DataRow[] rows = tax.Select("COMM_TAX_NAME = '" + name.Replace("'", "''") + "'");
                // A community taxonomy is an ATXAX( taxonomy: its number is one no other ATXAX( taxonomy has.
                int ien = NextId(tax, "IEN");
                while (T("Taxonomies").Rows.Find(ien + ";ATXAX(") != null) ien++;
                DataRow dr = rows.Length > 0 ? rows[0] : tax.Rows.Add(ien.ToString(), name);
                dr["COMMUNITIES"] = f.ContainsKey("AMQQCOMM") ? string.Join(GS.ToString(), f["AMQQCOMM"]) : "";
                return Result(1, "");
            }

            private DataTable TaxonomyItems()
            {
                string ien = P(1).Split(';')[0];
                DataTable t = Shape(T("TaxItems"), Columns(T("TaxItems"), ""));
                // A community taxonomy's items are its communities.
                DataRow comm = P(1).EndsWith(";ATXAX(") ? T("@CommunityTaxonomies").Rows.Find(ien) : null;
                if (comm != null)
                {
                    foreach (string c in comm["COMMUNITIES"].ToString().Split(GS)) t.Rows.Add(P(1), t.Rows.Count + 1, CommunityName(c), CommunityName(c), c, c, "");
                    return t;
                }
                string[] extra = { "TAX_CATEGORY", "TAXONOMY_NAME", "DATE_CREATED", "TAX_DESC", "DATE_MODIFIED" };
                if (ien == "") foreach (string c in extra) t.Columns.Add(c, T("Taxonomies").Columns[c].DataType);
                foreach (DataRow item in T("TaxItems").Rows)
                {
                    if (ien != "" && item["TAXONOMY_IEN"].ToString() != ien && item["TAXONOMY_IEN"].ToString() != P(1)) continue;
                    DataRow o = t.NewRow();
                    foreach (DataColumn c in item.Table.Columns) o[c.ColumnName] = item[c];
                    DataRow tax = T("Taxonomies").Rows.Find(item["TAXONOMY_IEN"]);
                    if (ien == "" && tax != null) foreach (string c in extra) o[c] = tax[c];
                    t.Rows.Add(o);
                }
                return t;
            }

            private DataTable AddTaxonomyItem()
            {
                DataRow tax = T("Taxonomies").Rows.Find(P(1));
                if (tax == null) return Result(0, "Taxonomy " + P(1) + " does not exist.");
                if (!S.HasKey("BQIZTXED")) return Result(0, "Only a holder of the BQIZTXED key may edit taxonomies.");
                // Items are looked up in the taxonomy's own file; an ATXAX( lab taxonomy holds LOINC codes, the others names.
                string file = "FILE = '" + tax["LOOKUP_FILE"] + "' AND IEN = '";
                DataRow low = T("Lookups").Select(file + P(2).Replace("'", "") + "'").FirstOrDefault();
                DataRow high = T("Lookups").Select(file + (P(3) == "" ? P(2) : P(3)).Replace("'", "") + "'").FirstOrDefault();
                string value = P(1).EndsWith(";ATXAX(") ? "CODE" : "Column1";
                DataTable items = T("TaxItems");
                items.Rows.Add(P(1), NextId(items, "TVAL_IEN"), low == null ? P(2) : low[value], high == null ? P(3) : high[value], P(2), P(3) == "" ? P(2) : P(3), low == null ? "" : low["CODE"]);
                tax["DATE_MODIFIED"] = DateTime.Now;
                tax["TAX_ITEMS"] = items.Select("TAXONOMY_IEN = '" + P(1) + "'").Length.ToString();
                return Result(1, "");
            }

            private DataTable DeleteTaxonomyItem()
            {
                if (!S.HasKey("BQIZTXED")) return Result(0, "Only a holder of the BQIZTXED key may edit taxonomies.");
                DataRow[] rows = T("TaxItems").Select("TAXONOMY_IEN = '" + P(1).Replace("'", "") + "' AND TVAL_IEN = " + int.Parse(P(2)));
                if (rows.Length == 0) return Result(0, "Item not found.");
                rows[0].Delete();
                T("TaxItems").AcceptChanges();
                return Result(1, "");
            }

            private DataTable AddVFileEntry()
            {
                DataRow kind = T("@VFiles").Select("VFILE_NUMBER = '" + P(2).Replace("'", "") + "'").FirstOrDefault();
                if (kind == null) return Result(0, "Unknown V file " + P(2) + ".");
                DataTable pcc = T("Pcc");
                DataRow dr = pcc.NewRow();
                dr["DFN"] = int.Parse(P(1));
                dr["KIND"] = kind["KIND"];
                dr["VISIT_IEN"] = NextId(T("Visits"), "VST_IEN").ToString();
                dr["PROVIDER"] = S.UserName;
                SetPairs(dr, P(4));
                SetPairs(dr, P(5));
                // Its code and description, which its tip shows, are its item's: the name, described by its choice's text if it has one.
                DataRow item = T("Choices").Select("VFILE_NAME = '" + kind["KIND"] + "' AND CODE = 'NAME' AND CHOICE_CODE = '" + dr["NAME"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                dr["REM_CODE"] = dr["NAME"];
                dr["REM_DESC"] = item == null ? dr["NAME"] : item["CHOICE_TEXT"];
                if (dr["VISIT_DATE"] == DBNull.Value) dr["VISIT_DATE"] = DateTime.Now;
                if (kind["KIND"].ToString() == "Lab")
                {
                    dr["PANEL_FLAG"] = "N";
                    dr["LAB_DATE"] = dr["VISIT_DATE"];
                }
                pcc.Rows.Add(dr);
                DataRow div = T("Divisions").Rows.Find(S.Duz2);
                T("Visits").Rows.Add(dr["DFN"], dr["VISIT_IEN"], dr["VISIT_DATE"], "", S.UserName, div == null ? "" : div["NAME"],
                    kind["KIND"] + ": " + dr["NAME"] + " " + dr["VALUE"] + " " + dr["UNITS"] + "\nProvider: " + S.UserName);
                return Result(1, "");
            }

            /// <summary>dfn: the patient's relatives, one row per condition (a relative without one has a row of its own).</summary>
            private DataTable FamilyHistoryDisplay()
            {
                DataTable rel = T("FamRelations");
                DataTable cond = T("FamConditions");
                DataTable t = rel.Clone();
                t.TableName = "Result";
                foreach (DataColumn c in cond.Columns)
                {
                    if (!t.Columns.Contains(c.ColumnName)) t.Columns.Add(c.ColumnName, c.DataType).DefaultValue = c.DefaultValue;
                }
                foreach (DataRow r in rel.Select("DFN = " + int.Parse(P(1))))
                {
                    DataRow[] conds = cond.Select("FHRIEN = " + r["FHRIEN"]);
                    foreach (DataRow c in conds.Length == 0 ? new DataRow[] { null } : conds)
                    {
                        DataRow o = t.NewRow();
                        foreach (DataColumn col in rel.Columns) o[col.ColumnName] = r[col];
                        if (c != null) foreach (DataColumn col in cond.Columns) if (col.ColumnName != "FHRIEN") o[col.ColumnName] = c[col];
                        t.Rows.Add(o);
                    }
                }
                return t;
            }

            // ---------- lookups, validation, reports ----------

            private DataTable GlobalTable(string name)
            {
                DataTable src = Db.Tables["@" + name];
                if (src == null) throw new Exception("RPC Call Failed: table " + name + " is not defined on this server.");
                DataTable t = src.Copy();
                t.TableName = name;
                return t;
            }

            /// <summary>file^'text (exact), `ien, or text (names starting with it); file 2 is the patient file.</summary>
            private DataTable TableLookup(string file, string v)
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("IEN");
                t.Columns.Add("Column1");
                t.Columns.Add(file == "2" ? "HRN" : "CODE", file == "2" ? typeof(string) : typeof(int));
                if (file == "2")
                {
                    foreach (DataRow pat in T("Patients").Rows)
                    {
                        if (LookupMatch(v, pat["DFN"].ToString(), pat["PATIENT_NAME"].ToString()) || (v != "" && pat["HRN"].ToString() == v)) t.Rows.Add(pat["DFN"].ToString(), pat["PATIENT_NAME"], pat["HRN"]);
                    }
                    return t;
                }
                // File 200 (the people) and Users (those who may sign on, BQIRPC) come from the accounts.
                if (file == "200" || file == "Users")
                {
                    foreach (DataRow u in T("Accounts").Select("", "DUZ"))
                    {
                        if ((file == "200" || u["KEYS"].ToString().Split(',').Contains("BQIRPC")) && LookupMatch(v, u["DUZ"].ToString(), u["NAME"].ToString())) t.Rows.Add(u["DUZ"].ToString(), u["NAME"], DBNull.Value);
                    }
                    return t;
                }
                foreach (DataRow dr in T("Lookups").Select("FILE = '" + file.Replace("'", "''") + "'"))
                {
                    int code;
                    if (LookupMatch(v, dr["IEN"].ToString(), dr["Column1"].ToString())) t.Rows.Add(dr["IEN"], dr["Column1"], int.TryParse(dr["CODE"].ToString(), out code) ? (object)code : DBNull.Value);
                }
                return t;
            }

            private static bool LookupMatch(string v, string ien, string text)
            {
                if (v.StartsWith("`")) return ien == v.Substring(1);
                if (v.StartsWith("'")) return text.Equals(v.Substring(1), StringComparison.OrdinalIgnoreCase);
                return text.StartsWith(v, StringComparison.OrdinalIgnoreCase);
            }

            private DataTable TaxonomyLookup()
            {
                DataRow tax = T("Taxonomies").Rows.Find(P(1));
                if (tax == null) return Result(0, "Taxonomy " + P(1) + " does not exist.");
                DataTable t = new DataTable("Result");
                t.Columns.Add("IEN");
                // Lab tests (file 60) as DTaxonomyMaint reads them: NAME, and LOINC CODE for an ATXAX taxonomy.
                t.Columns.Add(tax["LOOKUP_FILE"].ToString() == "50" ? "GENERIC NAME" : tax["LOOKUP_FILE"].ToString() == "60" ? "NAME" : "Column1");
                t.Columns.Add(tax["LOOKUP_FILE"].ToString() == "60" ? "LOINC CODE" : "CODE");
                foreach (DataRow dr in T("Lookups").Select("FILE = '" + tax["LOOKUP_FILE"] + "'"))
                {
                    if (LookupMatch(P(2), dr["IEN"].ToString(), dr["Column1"].ToString()) || dr["CODE"].ToString().StartsWith(P(2))) t.Rows.Add(dr["IEN"], dr["Column1"], dr["CODE"]);
                }
                return t;
            }

            private DataTable ServerDateTime()
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("DATETIME", typeof(DateTime));
                t.Rows.Add(DateTime.Now);
                return t;
            }

            /// <summary>dfn^n: the patient's treatment prompts, only the first n of them when n is given (TOP 5).</summary>
            private DataTable TrmtPrompts()
            {
                DataTable t = Read(T("Rules").Rows.Find(Name));
                int n;
                while (int.TryParse(P(2), out n) && t.Rows.Count > n) t.Rows.RemoveAt(n);
                return t;
            }

            /// <summary>dfn[^register]: a recalculation of a patient (and care management register) the data has.</summary>
            private DataTable Recalc()
            {
                if (Patient(int.TryParse(P(1), out int dfn) ? (object)dfn : null) == null) return Result(0, "Patient " + P(1) + " does not exist.");
                if (P(2) != "" && T("@CARE").Select("REGISTER = '" + P(2).Replace("'", "''") + "'").Length == 0) return Result(0, "Register " + P(2) + " does not exist.");
                return Result(1, "");
            }

            /// <summary>Community alerts of the types the user has ON, within the user's timeframe for the type (BQI SET COMM ALERTS VIEW).</summary>
            private DataTable CommAlerts()
            {
                DataTable t = Read(T("Rules").Rows.Find(Name));
                foreach (DataRow pref in T("UserCommAlertPrefs").Select("DUZ = '" + S.Duz + "'"))
                {
                    foreach (DataRow dr in t.Select("ALERT_TYPE = '" + pref["LABEL"].ToString().Replace("'", "''") + "'"))
                    {
                        if (pref["STATUS"].ToString() == "OFF" || !InTimeframe(dr["VISITDATE"], pref["TMFRAME"].ToString())) dr.Delete();
                    }
                }
                t.AcceptChanges();
                return t;
            }

            /// <summary>
            /// owner^ien: each measure over the panel's members, from their per-patient results: DENOMINATOR counts
            /// those with a result (YES/NO, or a due date), NUMERATOR those with YES or a due date passed.
            /// </summary>
            private DataTable Aggregate(string results, string names)
            {
                List<DataRow> members = Members(PanelChecked(P(1), P(2)), true);
                DataTable t = Read(T("Rules").Rows.Find(Name));
                foreach (DataRow dr in t.Rows)
                {
                    DataRow code = T(names).Select("MEAS_IEN = '" + dr["MEAS_IEN"].ToString().Replace("'", "''") + "'").FirstOrDefault();
                    int num = 0, den = 0;
                    foreach (DataRow m in members)
                    {
                        DataRow r = code == null ? null : T(results).Select("DFN = " + m["DFN"]).FirstOrDefault();
                        object v = r == null ? "" : r[code["CODE"].ToString()];
                        if (v is DateTime ? ((DateTime)v).Year == 1 : v.ToString() == "") continue;
                        den++;
                        if (v is DateTime ? (DateTime)v < DateTime.Today : v.ToString() == "YES") num++;
                    }
                    dr["NUMERATOR"] = num;
                    dr["DENOMINATOR"] = den;
                    if (t.Columns.Contains("PERCENT")) dr["PERCENT"] = den == 0 ? (object)DBNull.Value : Math.Round(100.0 * num / den, 1);
                }
                return t;
            }

            /// <summary>DUZ^templateIEN^TYPE^columns^sort^directions^Y|N; a blank IEN adds a template.</summary>
            private DataTable SetLayouts()
            {
                DataTable layouts = T("Layouts");
                DataRow dr = P(2) == "" ? null : layouts.Select("DUZ = '" + P(1).Replace("'", "") + "' AND TEMPL_IEN = '" + P(2).Replace("'", "") + "'").FirstOrDefault();
                if (dr == null)
                {
                    dr = layouts.NewRow();
                    dr["DUZ"] = P(1);
                    dr["TEMPL_IEN"] = NextId(layouts, "TEMPL_IEN").ToString();
                    dr["TEMPLATE_NAME"] = "Template " + dr["TEMPL_IEN"];
                    layouts.Rows.Add(dr);
                }
                if (P(7) == "Y")
                {
                    foreach (DataRow other in layouts.Select("DUZ = '" + P(1).Replace("'", "") + "' AND TYPE = '" + P(3).Replace("'", "") + "'")) other["DEFAULT"] = "";
                }
                dr["TYPE"] = P(3);
                dr["DISPLAY_ORDER"] = P(4);
                dr["SORT_ORDER"] = P(5);
                dr["SORT_DIRECTION"] = P(6);
                dr["DEFAULT"] = P(7) == "Y" ? "Y" : "";
                dr["LAST_EDITED"] = DateTime.Now;
                DataTable t = Result(1, "");
                t.Columns.Add("TEMPL_IEN");
                t.Rows[0]["TEMPL_IEN"] = dr["TEMPL_IEN"];
                return t;
            }

            /// <summary>vfile#^CODE=v FS ...: required fields present, numbers within LOWER..UPPER, a community taxonomy name not taken.</summary>
            private DataTable Validate()
            {
                DataTable t = Result(1, "");
                t.Columns.Add("HANDLER");
                Dictionary<string, string[]> values = ParsePairs(P(2));
                foreach (DataRow def in T("FieldDefs").Select("VFILE_NUMBER = '" + P(1).Replace("'", "") + "'"))
                {
                    string code = def["CODE"].ToString();
                    string v = values.ContainsKey(code) ? values[code][0] : null;
                    string msg = "";
                    if (v == null) continue;
                    if (def["REQ_OPT"].ToString() == "R" && (v == "" || v == "@")) msg = def["DISPLAY_COLUMN"] + " is required.";
                    double d;
                    if (msg == "" && def["CODE_TYPE"].ToString() == "N" && v != "" && v != "@")
                    {
                        if (!double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) msg = def["DISPLAY_COLUMN"] + " must be a number.";
                        else if ((def["LOWER"].ToString() != "" && d < double.Parse(def["LOWER"].ToString(), CultureInfo.InvariantCulture)) || (def["UPPER"].ToString() != "" && d > double.Parse(def["UPPER"].ToString(), CultureInfo.InvariantCulture)))
                            msg = def["DISPLAY_COLUMN"] + " must be between " + def["LOWER"] + " and " + def["UPPER"] + ".";
                    }
                    if (msg != "")
                    {
                        t.Rows[0]["RESULT"] = 0;
                        t.Rows[0]["MSG"] = msg;
                        break;
                    }
                }
                // A community taxonomy's name already taken: a warning (handler O) that saving replaces it.
                string tax = values.ContainsKey("AMQQTNAR") ? values["AMQQTNAR"][0] : "";
                if (t.Rows[0]["MSG"].ToString() == "" && T("@CommunityTaxonomies").Select("COMM_TAX_NAME = '" + tax.Replace("'", "''") + "'").Length > 0)
                    t.Rows[0].ItemArray = new object[] { 0, "A community taxonomy named " + tax + " already exists. Saving replaces its communities.", "O" };
                return t;
            }

            private DataTable Reproductive()
            {
                DataRow pat = Patient(P(1));
                if (pat == null) throw new Exception("RPC Failed: Patient " + P(1) + " does not exist.");
                if (pat["SEX"].ToString() != "F") throw new Exception("RPC Failed: Patient is not Female.");
                if (AgeDays(pat) < 3653) throw new Exception("RPC Failed: Patient is less than 10 years of age.");
                return Read(T("Rules").Rows.Find("BQI PATIENT REPRODUCTIVE FACS"));
            }

            /// <summary>Report RPCs named in Reports: the patient's record as text (or the DFN list's patients).</summary>
            private DataTable Report(DataRow report)
            {
                List<DataRow> pats = new List<DataRow>();
                int first;
                // REGISTER PATIENTS (population R) covers the register whatever rows are selected.
                bool register = report["REPORT_TYPE"].ToString() == "POPULATION" && P(1) == "R";
                foreach (string piece in register ? new string[0] : int.TryParse(P(1), out first) && Patient(first) != null ? new string[] { P(1) } : Pieces.Skip(1))
                {
                    foreach (string dfn in piece.Split(FS))
                    {
                        int n;
                        if (int.TryParse(dfn, out n) && Patient(n) != null && !pats.Contains(Patient(n))) pats.Add(Patient(n));
                    }
                }
                // A population report given no patients covers its register's patients.
                if (pats.Count == 0 && report["REPORT_TYPE"].ToString() == "POPULATION")
                    foreach (DataRow r in T("RegisterData").Select("REGISTER = '" + report["REGISTER"].ToString().Replace("'", "''") + "'", "DFN")) pats.Add(Patient(r["DFN"]));
                if (pats.Count == 0) throw new Exception("RPC Call Failed: no patient given for " + report["REPORT_NAME"] + ".");
                StringBuilder sb = new StringBuilder();
                sb.Append(report["REPORT_NAME"]).Append("  printed ").Append(DateTime.Now.ToString("MM/dd/yyyy HH:mm")).Append('\n');
                foreach (DataRow pat in pats)
                {
                    sb.Append('\n').Append(pat["PATIENT_NAME"]).Append("  HRN ").Append(pat["HRN"]).Append("  ").Append(pat["SEX"]).Append("  ").Append(Age(pat)).Append('\n');
                    foreach (DataRow v in T("Visits").Select("DFN = " + pat["DFN"], "VST_DT DESC")) sb.Append("  Visit ").Append(Database.Text(v["VST_DT"])).Append("  ").Append(v["VST_ICD"].ToString().Replace('\n', ';')).Append("  ").Append(v["VST_PROV"]).Append('\n');
                    foreach (DataRow pr in T("Problems").Select("DFN = " + pat["DFN"])) sb.Append("  Problem ").Append(pr["APCDTPRN"]).Append(" (").Append(pr["APCDSTAT"]).Append(")\n");
                    foreach (DataRow m in T("Pcc").Select("DFN = " + pat["DFN"] + " AND KIND = 'Measurement'")) sb.Append("  ").Append(m["NAME"]).Append(' ').Append(m["VALUE"]).Append('\n');
                }
                DataTable t = new DataTable("Result");
                t.Columns.Add("REPORT_TEXT");
                t.Rows.Add(sb.ToString());
                return t;
            }

            // ---------- locks ----------

            private string RecordKey()
            {
                return "REC^" + string.Join("^", Pieces.Skip(1).ToArray());
            }

            private DataTable LockResult(int result, string holder, string message)
            {
                DataTable t = new DataTable("Result");
                t.Columns.Add("RESULT", typeof(int));
                t.Columns.Add("NAME");
                t.Columns.Add("MESSAGE");
                t.Rows.Add(result, holder, message);
                return t;
            }

            private DataTable Lock(string key, string what)
            {
                Session holder;
                if (S.Server.Locks.TryGetValue(key, out holder) && holder != S)
                {
                    return LockResult(0, holder.UserName, holder.UserName + " is currently editing " + what);
                }
                S.Server.Locks[key] = S;
                return LockResult(1, S.UserName, "");
            }

            private DataTable Unlock(string key)
            {
                Session holder;
                if (!S.Server.Locks.TryGetValue(key, out holder) || holder == S) S.Server.Locks.Remove(key);
                return LockResult(1, "", "");
            }
        }
    }
}
