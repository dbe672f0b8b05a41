/*
 * Holds a panel's named parameters as a collection of PnlParam objects, each a name, a type and a
 * list of string values, and moves them to and from the server as one delimited string. Load asks
 * the server for the stored string and feeds it to ParseRPCString, which builds one PnlParam for
 * each NAME=values part. Save turns the collection into a string with BuildRPCString and sends it
 * back. Both read Owner and PanelIEN from ParentPanelDoc, so that must be set first. Clone on
 * either class copies the value lists, so a copy can be changed without touching the source.
 */
using System;
using System.Collections;
using System.Data;

namespace GalvoZa.iCare
{
    /// <summary>
    /// A named panel parameter (REG, STAT, FROM, THRU, HLOC ...) with its data type and a list
    /// of string values, in the shape of PnlFilter.
    /// </summary>
    public class PnlParam : ICloneable
    {
        private string m_strParamName;
        private Type m_ParamDataType;
        /// <summary>
        /// Starts as an empty list, so a parameter made by the parameterless or two-argument
        /// constructor can take values at once.
        /// </summary>
        private PnlFilterValues m_ParamValues = new PnlFilterValues();

        public PnlParam()
        {
        }

        public PnlParam(string ParamName, Type DataType)
        {
            this.ParamName = ParamName;
            this.DataType = DataType;
        }

        /// <summary>
        /// strValues must not be null, because the foreach below reads it; the values are added in
        /// array order after the name and type are set.
        /// </summary>
        public PnlParam(string ParamName, Type DataType, string[] strValues)
            : this(ParamName, DataType)
        {
            foreach (string strValue in strValues)
            {
                ParamValues.Add(strValue);
            }
        }

        public string ParamName
        {
            get { return m_strParamName; }
            set { m_strParamName = value; }
        }

        public Type DataType
        {
            get { return m_ParamDataType; }
            set { m_ParamDataType = value; }
        }

        public PnlFilterValues ParamValues
        {
            get { return m_ParamValues; }
            set { m_ParamValues = value; }
        }

        public object Clone()
        {
            // MemberwiseClone copies the name and type references, and the value list is then
            // cloned, so adding or removing values on the copy leaves this one alone.
            PnlParam CopyPnlParam = (PnlParam)this.MemberwiseClone();
            CopyPnlParam.ParamValues = (PnlFilterValues)this.ParamValues.Clone();
            return CopyPnlParam;
        }
    }

    /// <summary>
    /// The parameters of a panel, loaded and saved through the server as NAME=v1 GS v2 FS
    /// NAME2=... with BQI GET/SET PANEL PARAMS^owner^panelIEN, like the panel filters.
    /// </summary>
    public class PnlParams : CollectionBase, ICloneable
    {
        /// <summary>
        /// The panel whose Owner and PanelIEN key the server calls; it must be assigned before Load
        /// or Save is called.
        /// </summary>
        private PnlDocument m_parentpanel;

        public PnlParams()
        {
        }

        public PnlParams(PnlDocument ParentPanel)
        {
            ParentPanelDoc = ParentPanel;
        }

        public PnlDocument ParentPanelDoc
        {
            get { return m_parentpanel; }
            set { m_parentpanel = value; }
        }

        public string BuildRPCString()
        {
            string RPCString = string.Empty;

            for (int i = 0; i < List.Count; i++)
            {
                RPCString += i == 0 ? string.Empty : '\u001C'.ToString();
                RPCString += this[i].ParamName + "=" + string.Join('\u001D'.ToString(), this[i].ParamValues.Values);
            }
            return RPCString;
        }

        public void Add(PnlParam newPnlParam)
        {
            List.Add(newPnlParam);
        }

        public void Remove(PnlParam delPnlParam)
        {
            List.Remove(delPnlParam);
        }

        public bool Contains(PnlParam PnlParamCheck)
        {
            return List.Contains(PnlParamCheck);
        }

        /// <summary>
        /// Replaces the parameters with the panel's saved ones. A panel not yet on the server
        /// (PanelIEN 0) has none.
        /// </summary>
        public void Load()
        {
            // Returns before Clear, so the parameters already held are kept.
            if (ParentPanelDoc.PanelIEN == 0) return;

            string RPC = "BQI GET PANEL PARAMS^" + ParentPanelDoc.Owner.ToString() + "^" + ParentPanelDoc.PanelIEN.ToString();
            using (DataTable dt = iCareDocumentManager.Current.RPMSDataTable(RPC, "PanelParams"))
            {
                // Clear runs only after the reply has arrived, and the collection is then refilled
                // from the PARAMS column of the first row; a reply with no rows leaves it empty.
                Clear();
                if (dt.Rows.Count > 0)
                {
                    ParseRPCString(iCareUtilities.RowToValStr(dt.Rows[0], "PARAMS"));
                }
            }
        }

        public void Save()
        {
            // A panel with no IEN has nothing on the server to save to, so nothing is sent.
            if (ParentPanelDoc.PanelIEN == 0) return;

            string RPC = "BQI SET PANEL PARAMS^" + ParentPanelDoc.Owner.ToString() + "^" + ParentPanelDoc.PanelIEN.ToString() + "^" + BuildRPCString();
            // The reply table is disposed without being read.
            using (DataTable dt = iCareDocumentManager.Current.RPMSDataTable(RPC, "PanelParams"))
            {
            }
        }

        /// <summary>
        /// Appends to the current parameters rather than replacing them, which is why Load clears
        /// first; a null or empty string adds nothing.
        /// </summary>
        public void ParseRPCString(string strRPCString)
        {
            if (String.IsNullOrEmpty(strRPCString)) return;

            foreach (string strAssign in iCareUtilities.ParseRPCstring(strRPCString))
            {
                int iEqPos = strAssign.IndexOf("=");
                // A part with no '=' (IndexOf gives -1) or one starting with '=' (position 0, an
                // empty name) is skipped. Only the first '=' splits, so FROM=a=b gives name FROM
                // and value text a=b. Every parsed parameter gets the type string, whatever type
                // it had when it was saved.
                if (iEqPos > 0)
                {
                    string strKey = strAssign.Substring(0, iEqPos);
                    string strValues = strAssign.Substring(iEqPos + 1);
                    Add(new PnlParam(strKey, typeof(string), iCareUtilities.ParseRPCmultiple(strValues)));
                }
            }
        }

        public PnlParam this[int PnlParamIndex]
        {
            get { return (PnlParam)List[PnlParamIndex]; }
            set { List[PnlParamIndex] = value; }
        }

        /// <summary>
        /// Returns the first parameter whose name matches, or null if none does.
        /// </summary>
        public PnlParam this[string strPnlParamName]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    // Names are compared with ==, so the match is ordinal and case-sensitive; when
                    // names are duplicated, only the first is reachable here.
                    if (((PnlParam)List[i]).ParamName == strPnlParamName)
                    {
                        return (PnlParam)List[i];
                    }
                }
                return null;
            }
        }

        public object Clone()
        {
            // The copy points at the same parent document, but each parameter is cloned, so its
            // values are independent of the source.
            PnlParams CopyPnlParams = new PnlParams();
            CopyPnlParams.ParentPanelDoc = this.ParentPanelDoc;
            foreach (PnlParam prm in this)
            {
                CopyPnlParams.Add((PnlParam)prm.Clone());
            }
            return CopyPnlParams;
        }
    }
}
