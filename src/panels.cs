/*
 * Models a panel's filters as named lists of string values and moves them to and from the server
 * as one delimited string. PnlFilters holds PnlFilter entries and knows its owning PnlDocument,
 * whose Owner and PanelIEN are used to build the BQI GET and SET PANEL FILTERS calls. Load passes
 * the returned FILTERS value to ParseRPCString, and Save sends the output of BuildRPCString. Each
 * Clone copies the value lists so the copy can be edited on its own, while the parent document
 * stays shared.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
	/// <summary>
	/// DataType is only stored here; filters built by ParseRPCString get typeof(string).
	/// </summary>
	public class PnlFilter : ICloneable
	{
		private string m_strFilterName;
		private Type m_FilterDataType;
		private PnlFilterValues m_FilterValues = new PnlFilterValues();

		public PnlFilter()
		{
		}

		public PnlFilter(string FilterName, Type DataType)
		{
			this.FilterName = FilterName;
			this.DataType = DataType;
		}

		/// <summary>
		/// Values are appended in array order; a null array throws when foreach starts.
		/// </summary>
		public PnlFilter(string FilterName, Type DataType, string[] strValues)
		{
			this.FilterName = FilterName;
			this.DataType = DataType;
			foreach (string strValue in strValues)
			{
				FilterValues.Add(strValue);
			}
		}

		public string FilterName
		{
			get{return m_strFilterName;}
			set{m_strFilterName = value;}
		}

		public Type DataType
		{
			get{ return m_FilterDataType; }
			set{ m_FilterDataType = value; }
		}

		public PnlFilterValues FilterValues
		{
			get{return m_FilterValues;}
			set{m_FilterValues = value;}
		}

		/// <summary>
		/// MemberwiseClone copies the name and type references. The value list is then replaced
		/// with its own copy so that edits to one filter's values do not reach the other.
		/// </summary>
		public object Clone()
		{
			PnlFilter CopyPnlFilter = (PnlFilter) this.MemberwiseClone();
			CopyPnlFilter.FilterValues = (PnlFilterValues) this.FilterValues.Clone();

			return CopyPnlFilter;
		}
	}

	public class PnlFilters : CollectionBase, ICloneable
	{
		private PnlDocument m_parentpanel;

		public PnlFilters()
		{
		}

		public PnlFilters(PnlDocument ParentPanel)
		{
			ParentPanelDoc = ParentPanel;
		}

		public PnlDocument ParentPanelDoc
		{
			get{return m_parentpanel;}
			set{m_parentpanel = value;}
		}

		/// <summary>
		/// Joins the filters with U+001C and each filter's values with U+001D, in the form
		/// name=values. For example, A with x,y and B with z give A=x, U+001D, y, U+001C, B=z. An
		/// empty collection gives an empty string.
		/// </summary>
		public string BuildRPCString()
		{
			string RPCString = string.Empty;

			for(int intNameIdx=0;intNameIdx<List.Count;intNameIdx++)
			{
				RPCString += intNameIdx == 0 ? string.Empty : '\u001C'.ToString();
				RPCString += this[intNameIdx].FilterName + "=";
				string strFilterValues = string.Join('\u001D'.ToString() ,this[intNameIdx].FilterValues.Values );
				RPCString += strFilterValues;
			}
			
			return RPCString;
		}

		public void Add(PnlFilter newPnlFilter)
		{
			List.Add(newPnlFilter);
		}

		public void Remove(PnlFilter delPnlFilter)
		{
			List.Remove(delPnlFilter);
		}

		public bool Contains(PnlFilter PnlFilterCheck)
		{
			return List.Contains(PnlFilterCheck);
		}

		/// <summary>
		/// Runs only when both Owner and PanelIEN render as non-empty. Parsed filters are appended
		/// to the current list without clearing it first, and any result other than exactly one row
		/// is ignored.
		/// </summary>
		public void Load()
		{
			if(ParentPanelDoc.Owner.ToString() != String.Empty && ParentPanelDoc.PanelIEN.ToString() != String.Empty)
			{
				string RPC = "BQI GET PANEL FILTERS^" + ParentPanelDoc.Owner.ToString() + "^" + ParentPanelDoc.PanelIEN.ToString();

				using (DataTable dt = iCareDocumentManager.Current.RPMSDataTable(RPC, "PanelFilters"))
				{
					if(dt.Rows.Count == 1)
					{
						string strRetVal = iCareUtilities.RowToValStr(dt.Rows[0],"FILTERS");
					
						ParseRPCString(strRetVal);
					}
				}
			}

		}

		/// <summary>
		/// Sends the built string as the fourth ^ piece; the returned table is disposed unread.
		/// </summary>
		public void Save()
		{
			if(ParentPanelDoc.Owner.ToString() != String.Empty && ParentPanelDoc.PanelIEN.ToString() != String.Empty)
			{
				string RPC = "BQI SET PANEL FILTERS^" + ParentPanelDoc.Owner.ToString() + "^" + ParentPanelDoc.PanelIEN.ToString() + "^" + BuildRPCString();

				using (DataTable dt = iCareDocumentManager.Current.RPMSDataTable(RPC, "PanelFilters"))
				{
					//do nothing, no return string expected
				}
			}

		}

		/// <summary>
		/// Each piece is split at its first '='. Pieces with no '=' or starting with '=' are
		/// dropped. For example, "AGE=10" gives the key "AGE" and the values text "10". A repeated
		/// name is added as a separate filter.
		/// </summary>
		public void ParseRPCString(string strRPCString)
		{
			string[] strArrPanelFilters = iCareUtilities.ParseRPCstring(strRPCString); //each record separated by RPC string

			foreach(string strPanelFilterAssign in strArrPanelFilters)
			{
				//parse name=value pair
				int iEqPos = strPanelFilterAssign.IndexOf("=");
				if (iEqPos >0)
				{
					string strFilterKey = strPanelFilterAssign.Substring(0,iEqPos);
					string strFilterValues = strPanelFilterAssign.Substring(iEqPos+1,strPanelFilterAssign.Length - iEqPos- 1);
					string[] strArrFilterValues = iCareUtilities.ParseRPCmultiple(strFilterValues);
							
					Add(new PnlFilter(strFilterKey,typeof(string),strArrFilterValues)); // assume all strings
				}
			}
		}

		public PnlFilter this[int PnlFilterIndex]
		{
			get{return (PnlFilter)List[PnlFilterIndex];}
			set{List[PnlFilterIndex] = value;}
		}

		/// <summary>
		/// Linear, case-sensitive scan that returns the first filter with this name, or null; there
		/// is no setter.
		/// </summary>
		public PnlFilter this[string strPnlFilterName]
		{
			get
			{
				//only go one deep for now
				for (int i=0;i<List.Count;i++)
				{
					if (((PnlFilter)List[i]).FilterName == strPnlFilterName)
					{
						return ((PnlFilter)List[i]);
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Builds a new collection that shares ParentPanelDoc and holds a Clone of each filter.
		/// </summary>
		public object Clone()
		{
			PnlFilters CopyPnlFilters = new PnlFilters();
			CopyPnlFilters.ParentPanelDoc = this.ParentPanelDoc;
			
			foreach (PnlFilter pnlflt in this)
			{
				CopyPnlFilters.Add((PnlFilter)pnlflt.Clone());
			}

			return CopyPnlFilters;
		}
	}


	public class PnlFilterValues : CollectionBase, ICloneable
	{
		public PnlFilterValues()
		{
		}

		/// <summary>
		/// Builds a new array on each call, so changes to the array do not affect the list.
		/// </summary>
		public string[] Values
		{
			get{return (string[]) InnerList.ToArray(typeof(string));}
		}

		public void Add(string strNewPnlFilterValue)
		{
			List.Add(strNewPnlFilterValue);
		}

		public void Remove(string strDelPnlFilterValue)
		{
			List.Remove(strDelPnlFilterValue);
		}

		public bool Contains(string PnlFilterValueCheck)
		{
			return List.Contains(PnlFilterValueCheck);
		}

		public string this[int PnlFilterIndex]
		{
			get{return (string)List[PnlFilterIndex];}
			set{List[PnlFilterIndex] = value;}
		}

		/// <summary>
		/// Copying the string references is enough because strings are immutable.
		/// </summary>
		public object Clone()
		{
			PnlFilterValues CopyPnlFilterValues = new PnlFilterValues();

			foreach (string strPnlFilterValue in List)
			{
				CopyPnlFilterValues.Add(strPnlFilterValue);
			}

			return CopyPnlFilterValues;
		}
	}
}
