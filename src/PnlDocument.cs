/*
 * Holds one panel's definition, patient list, share list and per-view layout settings, and moves
 * them to and from the server as caret-delimited request strings. Each request goes through
 * iCareDocumentManager.Current.RPMSDataTable, and the reply is read from the first row of the
 * returned table. The loading constructor calls Load, which reads the definition first so that
 * Owner and PanelIEN come from the server before the patient, share and layout requests use them.
 * Callers edit properties and set the dirty flags. Save then sends only the flagged parts,
 * definition first, because SaveDefinition stores the panel number the server returns and every
 * later request carries it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Implements ICloneable so a caller can get a separate copy; Clone decides which members are
	/// duplicated and which stay shared.
	/// </summary>
	public class PnlDocument : System.ICloneable
	{
		private string m_strDocName;
		private iCareDocumentManager m_DocManager;
		private int m_iOwner;
		private string m_strOwnerName;
		private int    m_iPanelIEN;
		private string m_strPanelID;
		private string m_strPanelName;
		private string m_strPanelDesc;
		private string m_strPanelGeneratedDesc;
		private DateTime m_DTCreated;
		/// <summary>
		/// Read from the server clock each time an instance is constructed; Clone does not rerun
		/// field initializers, so a clone keeps the source's value.
		/// </summary>
		private DateTime m_DTLastRefreshed = iCareUtilities.GetServerDateTime();
		private string m_strSourceType;
		private string m_strDefLastUpdatedBy;
		private DateTime m_DTDefLastUpdated;
		private string m_strAutoPopulateFlag;
		private DateTime m_DTLastPopulated;
		private string m_strPatientListUpdatedBy;
		private DateTime m_DTPatientListUpdated;
		private int    m_iTotalPatients;
		private string m_strSourceName;
		private PnlParams m_PnlParams;
		private PnlFilters m_PnlFilters;
		/// <summary>
		/// Both constructors replace this empty table with null, and LoadPatients later replaces it
		/// with a copy of the server's table.
		/// </summary>
		private DataTable m_dtPatientList = new DataTable();
		private string m_strColumnOrder;
		private string m_strSortOrder;
		private DataTable m_dtShareList = new DataTable();
		private int m_iGPRAYear;
		private string m_strGPRAColumnOrder;
		private string m_strGPRASortOrder;
		private string m_strGPRASortDir;
		private string m_strRegisterRemindersColumnOrder;
		private string m_strRegisterRemindersSortOrder;
		private string m_strRegisterRemindersSortDir;
		private string m_strRegisterRelatedDataColumnOrder;
		private string m_strRegisterRelatedDataSortOrder;
		private string m_strRegisterRelatedDataSortDir;
		private string m_strCareManagementRegisterType;
		private string m_strRemindersColumnOrder;
		private string m_strRemindersSortOrder;
		private string m_strRemindersSortDir;
		private string m_strMyMeasuresColumnOrder;
		private string m_strMyMeasuresSortOrder;
		private string m_strMyMeasuresSortDir;
		private string m_strRegisterMainColumnOrder;
		private string m_strRegisterMainSortOrder;
		private string m_strRegisterMainSortDir;
		/// <summary>
		/// Save clears each of these flags after the matching save call returns; nothing in this
		/// class sets them to true, so callers must raise them after editing.
		/// </summary>
		private bool m_bIsDefDirty = false;
		private bool m_bIsPatListDirty = false;
		private bool m_bIsLayoutDirty = false;
		private bool m_bIsShareListDirty = false;
		private bool m_bIsGPRALayoutDirty = false;
		private bool m_bIsRemindersLayoutDirty = false;
		private bool m_bIsMeasuresLayoutDirty = false;
		private bool m_bIsRegisterMainLayoutDirty = false;
		private bool m_bNeedsPopulate = false;
		private string m_strSortDir;
		/// <summary>
		/// When non-zero it is appended as the last field of the definition request; SaveDefinition
		/// copies PanelIEN into it on the first save with Status "T".
		/// </summary>
		private int m_iOrigPanelIEN;
		private string m_strPanelDefDesc;
		private bool m_bIsInProgress = false;
		private string m_strOrigPanelName;
		private string m_strLastPopulatedBy;
		private string m_strStatus = null;   // Added for Odinification... which doesn't like getting @ as a value
		private PnlLayouts m_PnlLayouts;

		/// <summary>
		/// Builds an empty document without loading any panel data; PanelIEN stays 0, which
		/// SaveDefinition sends as an empty panel field so the server treats the panel as new.
		/// </summary>
		public PnlDocument(int iOwner)
		{
			this.Owner = iOwner;
			// Field initializers cannot refer to this, so the children that need a parent
			// reference are created here; each property setter points the child back at this
			// document.
			this.Filters = new PnlFilters(this);
			this.Parameters = new PnlParams(this);
			this.Layouts = new PnlLayouts(this);
			// Null replaces the empty tables from the field initializers; SavePatients and Clone
			// treat a null table as nothing to save or copy.
			this.PatientList = null ;
			this.ShareList = null;
		}
		/// <summary>
		/// Owner and PanelIEN are set before Load because every load request is built from them;
		/// LoadDefinition then overwrites both with the values the server returns.
		/// </summary>
		public PnlDocument(int iOwner,int iPanelIEN,bool bLoadPatients)
		{
			this.Owner = iOwner;
			this.PanelIEN = iPanelIEN;
			this.Filters = new PnlFilters(this);
			this.Parameters = new PnlParams(this);
			this.Layouts = new PnlLayouts(this);
			this.PatientList = null;
			this.ShareList = null;
			this.Load(bLoadPatients);
		}
		//---------------------------------------------
		// Class Props and Methods
		//---------------------------------------------
		public iCareDocumentManager DocManager
		{
			get { return m_DocManager; }
			set { m_DocManager = value; }
		}
		public string DocName
		{
			get { return m_strDocName; }
			set { m_strDocName = value; }
		}
		public DateTime LastRefreshed
		{
			get { return m_DTLastRefreshed;} 
			set { m_DTLastRefreshed = value;}
		}
		public int Owner
		{
			get { return m_iOwner;} 
			set { m_iOwner = value;}
		}
		public string OwnerName
		{
			get	{ return m_strOwnerName ; } 
			set	{ m_strOwnerName = value ; }
		}
		public int PanelIEN
		{
			get	{ return m_iPanelIEN ; } 
			set	{ m_iPanelIEN = value ; }
		}
		public int OrigPanelIEN
		{
			get	{ return m_iOrigPanelIEN ; } 
			set	{ m_iOrigPanelIEN = value ; }
		}
		public string OrigPanelName
		{
			get	{ return m_strOrigPanelName ; } 
			set	{ m_strOrigPanelName = value ; }
		}
		public string PanelID
		{
			get { return m_strPanelID ;} 
			set	{ m_strPanelID = value ; }
		}
		public string PanelName
		{
			get { return m_strPanelName ; } 
			set	{ m_strPanelName = value ; }
		}
		public string PanelDesc
		{
			get { return m_strPanelDesc ; } 
			set	{ m_strPanelDesc = value ; }
		}
		public string PanelDefDesc
		{
			get { return m_strPanelDefDesc ; } 
			set	{ m_strPanelDefDesc = value ; }
		}
		public DateTime DTCreated
		{
			get { return m_DTCreated ; } 
			set	{ m_DTCreated = value ; }
		}
		public string SourceType
		{
			get { return m_strSourceType ; } 
			set	{ m_strSourceType = value ; }
		}
		public string DefLastUpdatedBy
		{
			get { return m_strDefLastUpdatedBy ; } 
			set	{ m_strDefLastUpdatedBy = value ; }
		}
		public DateTime DTDefLastUpdated
		{
			get { return m_DTDefLastUpdated ; } 
			set	{ m_DTDefLastUpdated = value ; }
		}
		public string AutoPopulateFlag
		{
			get { return m_strAutoPopulateFlag ; } 
			set	{ m_strAutoPopulateFlag = value ; }
		}
		public DateTime DTLastPopulated
		{
			get { return m_DTLastPopulated ; } 
			set	{ m_DTLastPopulated = value ; }
		}
		public string LastPopulatedBy
		{
			get { return m_strLastPopulatedBy ; } 
			set	{ m_strLastPopulatedBy = value ; }
		}
		public string PatientListUpdatedBy
		{
			get { return m_strPatientListUpdatedBy ; } 
			set	{ m_strPatientListUpdatedBy = value ; }
		}
		public DateTime DTPatientListUpdated
		{
			get { return m_DTPatientListUpdated ; } 
			set	{ m_DTPatientListUpdated = value ; }
		}
		public int TotalPatients
		{
			get { return m_iTotalPatients ; } 
			set	{ m_iTotalPatients = value ; }
		}
		public string SourceName
		{
			get { return m_strSourceName ; } 
			set	{ m_strSourceName = value ; }
		}
		/// <summary>
		/// Assigning a PnlParams also re-parents it to this document; Clone relies on this so the
		/// cloned parameters point at the copy, not the source.
		/// </summary>
		public PnlParams Parameters
		{
			get { return m_PnlParams ; } 
			set	
			{ 
				m_PnlParams = value ;
				m_PnlParams.ParentPanelDoc = this;
			}
		}
		/// <summary>
		/// Like Parameters, the setter re-parents the assigned filters to this document.
		/// </summary>
		public PnlFilters Filters
		{
			get { return m_PnlFilters ; } 
			set	
			{ 
				m_PnlFilters = value ;
				m_PnlFilters.ParentPanelDoc = this;
			}
		}
		public DataTable PatientList
		{
			get { return m_dtPatientList ; } 
			set	{ m_dtPatientList = value ; }
		}
		public string ColumnOrder
		{
			get { return m_strColumnOrder ; } 
			set	{ m_strColumnOrder = value ; }
		}
		public string SortOrder
		{
			get { return m_strSortOrder ; } 
			set	{ m_strSortOrder = value ; }
		}
		public string SortDir
		{
			get { return m_strSortDir ; } 
			set	{ m_strSortDir = value ; }
		}
		public DataTable ShareList
		{
			get { return m_dtShareList ; } 
			set	{ m_dtShareList = value ; }
		}
		public int GPRAYear
		{
			get { return m_iGPRAYear ; } 
			set	{ m_iGPRAYear = value ; }
		}
		public string GPRAColumnOrder
		{
			get { return m_strGPRAColumnOrder ; } 
			set	{ m_strGPRAColumnOrder = value ; }
		}
		public string GPRASortOrder
		{
			get { return m_strGPRASortOrder ; } 
			set	{ m_strGPRASortOrder = value ; }
		}
		public string GPRASortDir
		{
			get { return m_strGPRASortDir ; } 
			set	{ m_strGPRASortDir = value ; }
		}
		public string RegisterRemindersColumnOrder
		{
			get { return m_strRegisterRemindersColumnOrder ; } 
			set	{ m_strRegisterRemindersColumnOrder = value ; }
		}
		public string RegisterRemindersSortOrder
		{
			get { return m_strRegisterRemindersSortOrder ; } 
			set	{ m_strRegisterRemindersSortOrder = value ; }
		}
		public string RegisterRemindersSortDir
		{
			get { return m_strRegisterRemindersSortDir ; } 
			set	{ m_strRegisterRemindersSortDir = value ; }
		}
		public string RegisterRelatedDataColumnOrder
		{
			get { return m_strRegisterRelatedDataColumnOrder ; } 
			set	{ m_strRegisterRelatedDataColumnOrder = value ; }
		}
		public string RegisterRelatedDataSortOrder
		{
			get { return m_strRegisterRelatedDataSortOrder ; } 
			set	{ m_strRegisterRelatedDataSortOrder = value ; }
		}
		public string RegisterRelatedDataSortDir
		{
			get { return m_strRegisterRelatedDataSortDir ; } 
			set	{ m_strRegisterRelatedDataSortDir = value ; }
		}
		public string CareManagementRegisterType
		{
			get { return m_strCareManagementRegisterType ; } 
			set	{ m_strCareManagementRegisterType = value ; }
		}
		public string RemindersColumnOrder
		{
			get { return m_strRemindersColumnOrder ; } 
			set	{ m_strRemindersColumnOrder = value ; }
		}
		public string RemindersSortOrder
		{
			get { return m_strRemindersSortOrder ; } 
			set	{ m_strRemindersSortOrder = value ; }
		}
		public string RemindersSortDir
		{
			get { return m_strRemindersSortDir ; } 
			set	{ m_strRemindersSortDir = value ; }
		}
		public string MyMeasuresColumnOrder
		{
			get { return m_strMyMeasuresColumnOrder ; } 
			set	{ m_strMyMeasuresColumnOrder = value ; }
		}
		public string MyMeasuresSortOrder
		{
			get { return m_strMyMeasuresSortOrder ; } 
			set	{ m_strMyMeasuresSortOrder = value ; }
		}
		public string MyMeasuresSortDir
		{
			get { return m_strMyMeasuresSortDir ; } 
			set	{ m_strMyMeasuresSortDir = value ; }
		}
		public string RegisterMainColumnOrder
		{
			get { return m_strRegisterMainColumnOrder ; } 
			set	{ m_strRegisterMainColumnOrder = value ; }
		}
		public string RegisterMainSortOrder
		{
			get { return m_strRegisterMainSortOrder ; } 
			set	{ m_strRegisterMainSortOrder = value ; }
		}
		public string RegisterMainSortDir
		{
			get { return m_strRegisterMainSortDir ; } 
			set	{ m_strRegisterMainSortDir = value ; }
		}
		public bool IsDefDirty
		{
			get { return m_bIsDefDirty ; } 
			set	{ m_bIsDefDirty = value ; }
		}
		public bool NeedsPopulate
		{
			get { return m_bNeedsPopulate ; } 
			set	{ m_bNeedsPopulate = value ; }
		}
		public bool IsPatListDirty
		{
			get { return m_bIsPatListDirty ; } 
			set	{ m_bIsPatListDirty = value ; }
		}
		public bool IsLayoutDirty
		{
			get { return m_bIsLayoutDirty ; } 
			set	{ m_bIsLayoutDirty = value ; }
		}
		public bool IsShareListDirty
		{
			get { return m_bIsShareListDirty ; } 
			set	{ m_bIsShareListDirty = value ; }
		}
		public bool IsGPRALayoutDirty
		{
			get { return m_bIsGPRALayoutDirty ; } 
			set	{ m_bIsGPRALayoutDirty = value ; }
		}
		public bool IsRemindersLayoutDirty
		{
			get { return m_bIsRemindersLayoutDirty ; } 
			set	{ m_bIsRemindersLayoutDirty = value ; }
		}
		/// <summary>
		/// Reads and writes the same field as IsRemindersLayoutDirty, so setting either property
		/// changes both.
		/// </summary>
		public bool IsRegisterRemindersLayoutDirty
		{
			get { return m_bIsRemindersLayoutDirty ; } 
			set	{ m_bIsRemindersLayoutDirty = value ; }
		}
		public bool IsMeasuresLayoutDirty
		{
			get { return m_bIsMeasuresLayoutDirty ; } 
			set	{ m_bIsMeasuresLayoutDirty = value ; }
		}
		public bool IsRegisterMainLayoutDirty
		{
			get { return m_bIsRegisterMainLayoutDirty ; } 
			set	{ m_bIsRegisterMainLayoutDirty = value ; }
		}
		public string PanelGeneratedDesc
		{
			get { return m_strPanelGeneratedDesc ; } 
			set	{ m_strPanelGeneratedDesc = value ; }
		}
		public bool IsInProgress
		{
			get { return m_bIsInProgress ; } 
			set	{ m_bIsInProgress = value ; }
		}
		/// <summary>
		/// SaveDefinition fills the panel number and name fields according to this value: "I", "T",
		/// "@" or null; any other value sends both fields empty.
		/// </summary>
		public string Status
		{
			get { return m_strStatus ; } 
			set	{ m_strStatus = value ; }
		}
		/// <summary>
		/// The setter makes the assigned layouts point back at this document through ParentPanel.
		/// </summary>
		public PnlLayouts Layouts
		{
			get { return m_PnlLayouts; }
			set 
			{ 
				m_PnlLayouts = value ;
				m_PnlLayouts.ParentPanel = this;
			}
		}
		/// <summary>
		/// The string form is the panel identifier alone.
		/// </summary>
		public override string ToString()
		{
			return this.PanelID.ToString();
		}
		/// <summary>
		/// The definition loads first because it resets Owner and PanelIEN, which the patient,
		/// share and layout requests then read. When bLoadPatients is false, PatientList keeps
		/// whatever it held before.
		/// </summary>
		public void Load(bool bLoadPatients)
		{
			this.LoadDefinition();
			if (bLoadPatients) this.LoadPatients();
			this.LoadShares();
			this.LoadLayouts();
		}



		/// <summary>
		/// Most views are loaded by PnlLayouts; the measures view is then read into the MyMeasures
		/// properties by this class.
		/// </summary>
		private void LoadLayouts()
		{
			this.Layouts.Load();			
			this.LoadMeasuresLayout();
		}

		/// <summary>
		/// Requests "BQI GET PANEL PREFS^owner^panel", e.g. Owner 12 and PanelIEN 34 give "BQI GET
		/// PANEL PREFS^12^34", and copies the first row's display order, sort order and direction.
		/// ToString turns DBNull cells into empty strings; an empty reply makes Rows[0] throw.
		/// </summary>
		private void LoadLayout()
		{
			string strIEN2000;
			string strIEN405;
			string strRPC;
			DataTable dt;
			DataRow dr;

			strIEN2000 = System.Convert.ToString(this.Owner);
			strIEN405  = System.Convert.ToString(this.PanelIEN);

			strRPC = "BQI GET PANEL PREFS^" + strIEN2000 + "^" + strIEN405;
			dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelPref");
			dr = dt.Rows[0];			
			this.ColumnOrder = dr["DISPLAY_ORDER"].ToString();
			this.SortOrder = dr["SORT_ORDER"].ToString();
			this.SortDir   = dr["SORT_DIRECTION"].ToString();
		}

		/// <summary>
		/// Fills the definition properties from the first row of the reply, then loads parameters
		/// and filters, which run after Owner and PanelIEN have been reset from that row.
		/// </summary>
		private void LoadDefinition()
		{
			string strIEN2000;
			string strIEN405;
			string strRPC;
			DataTable dt;
			DataRow dr;

			strIEN2000 = System.Convert.ToString(this.Owner);
			strIEN405  = System.Convert.ToString(this.PanelIEN);

			strRPC = "BQI GET PANEL DEF^" + strIEN2000 + "^" + strIEN405;

			dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
			dr = dt.Rows[0];
			
			this.Owner = iCareUtilities.RowToValInt(dr,"OWNER");
			this.OwnerName = iCareUtilities.RowToValStr(dr,"OWNER_NAME");
			this.PanelIEN = iCareUtilities.RowToValInt(dr,"PANEL_IEN");
			this.PanelID = iCareUtilities.RowToValStr(dr,"PANEL_ID");
			this.PanelName = iCareUtilities.RowToValStr(dr,"PANEL_NAME");
			this.PanelDesc = iCareUtilities.RowToValStr(dr,"PANEL_DESCRIPTION") ;
			this.PanelGeneratedDesc = iCareUtilities.RowToValStr(dr,"GENERATED_DESCRIPTION") ;
			this.DTCreated = iCareUtilities.RowToValDT(dr,"DT_CREATED");
			this.SourceType = iCareUtilities.RowToValStr(dr,"SOURCE_TYPE");
			this.DefLastUpdatedBy = iCareUtilities.RowToValStr(dr,"DEF_LAST_UPDATED_BY");
			this.AutoPopulateFlag = iCareUtilities.RowToValStr(dr,"AUTOPOPULATE_FLAG");
			this.PatientListUpdatedBy = iCareUtilities.RowToValStr(dr,"PATIENT_LIST_UPDATED_BY");
			this.SourceName = iCareUtilities.RowToValStr(dr,"SOURCE_NAME") ;
			// These fields are assigned only when the cell's text is non-empty, so a blank value
			// leaves the earlier setting in place. On a fresh document the dates stay at
			// DateTime.MinValue and TotalPatients stays at 0.
			if (iCareUtilities.RowToValStr(dr,"DT_DEF_LAST_UPDATED") != "") this.DTDefLastUpdated =  iCareUtilities.RowToValDT(dr,"DT_DEF_LAST_UPDATED");
			if (iCareUtilities.RowToValStr(dr,"DT_LAST_POPULATED") != "") this.DTLastPopulated =  iCareUtilities.RowToValDT(dr,"DT_LAST_POPULATED");
			if (iCareUtilities.RowToValStr(dr,"POPULATED_BY") != "") this.LastPopulatedBy = iCareUtilities.RowToValStr(dr,"POPULATED_BY") ;
			if (iCareUtilities.RowToValStr(dr,"DT_PATIENT_LIST_UPDATED") != "") this.DTPatientListUpdated =  iCareUtilities.RowToValDT(dr,"DT_PATIENT_LIST_UPDATED");
			if (iCareUtilities.RowToValStr(dr,"TOTAL_PATIENTS") != "") this.TotalPatients =  iCareUtilities.RowToValInt(dr,"TOTAL_PATIENTS");
			this.Parameters.Load();
			this.Filters.Load();
		}

		/// <summary>
		/// Replaces the patient list with a copy of the server's table for this owner and panel;
		/// any unsaved edits in the old table are discarded, and IsPatListDirty is left as it was.
		/// </summary>
		public void LoadPatients()
		{
			string strIEN2000;
			string strIEN405;
			string strRPC;
			DataTable dt;
			DataColumn dc;

			strIEN2000 = System.Convert.ToString(this.Owner);
			strIEN405 =  System.Convert.ToString(this.PanelIEN);
			strRPC = "BQI GET PATIENT LIST BY PANEL^" + strIEN2000 + "^" + strIEN405;
			dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PatientList");
			dc = dt.Columns["DFN"];
			// Keying on DFN lets callers look rows up with Rows.Find and makes the table reject a
			// second row with the same DFN; Copy carries the key over to the stored table.
			dt.PrimaryKey = new DataColumn[] { dc } ;
			this.m_dtPatientList = dt.Copy();

		}

		/// <summary>
		/// Replaces the share list with a copy of the server's table; SaveShares later sends one
		/// request for each row whose state is not Unchanged.
		/// </summary>
		private void LoadShares()
		{
			string strIEN2000;
			string strIEN405;
			string strRPC;
			DataTable dt;

			strIEN2000 = System.Convert.ToString(this.Owner);
			strIEN405  = System.Convert.ToString(this.PanelIEN);

			strRPC = "BQI GET SHARE LIST BY PANEL^" + strIEN2000 + "^" + strIEN405;
			dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"ShareList");
			this.m_dtShareList = dt.Copy() ;
		}


		/// <summary>
		/// Same request shape and row handling as LoadLayout, filling the GPRA column order, sort
		/// order and direction.
		/// </summary>
		private void LoadGPRALayout()
		{
			string strIEN2000;
			string strIEN405;
			string strRPC;
			DataTable dt;
			DataRow dr;

			strIEN2000 = System.Convert.ToString(this.Owner);
			strIEN405  = System.Convert.ToString(this.PanelIEN);

			strRPC = "BQI GET GPRA VIEW^" + strIEN2000 + "^" + strIEN405;
			dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelPref");
			dr = dt.Rows[0];			
			this.GPRAColumnOrder = dr["DISPLAY_ORDER"].ToString();
			this.GPRASortOrder = dr["SORT_ORDER"].ToString();
			this.GPRASortDir   = dr["SORT_DIRECTION"].ToString();
		}

		/// <summary>
		/// Same request shape and row handling as LoadLayout, filling the reminders column order,
		/// sort order and direction.
		/// </summary>
		private void LoadRemindersLayout()
		{
			string strIEN2000;
			string strIEN405;
			string strRPC;
			DataTable dt;
			DataRow dr;

			strIEN2000 = System.Convert.ToString(this.Owner);
			strIEN405  = System.Convert.ToString(this.PanelIEN);

			strRPC = "BQI GET REMINDERS VIEW^" + strIEN2000 + "^" + strIEN405;
			dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelPref");
			dr = dt.Rows[0];			
			this.RemindersColumnOrder = dr["DISPLAY_ORDER"].ToString();
			this.RemindersSortOrder   = dr["SORT_ORDER"].ToString();
			this.RemindersSortDir	  = dr["SORT_DIRECTION"].ToString();
		}

		/// <summary>
		/// Same request shape and row handling as LoadLayout, filling the MyMeasures properties;
		/// LoadLayouts calls it after Layouts.Load.
		/// </summary>
		private void LoadMeasuresLayout()
		{
			string strIEN2000;
			string strIEN405;
			string strRPC;
			DataTable dt;
			DataRow dr;

			strIEN2000 = System.Convert.ToString(this.Owner);
			strIEN405  = System.Convert.ToString(this.PanelIEN);
			strRPC = "BQI GET MEASURES VIEW^" + strIEN2000 + "^" + strIEN405;
			dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelPref");
			dr = dt.Rows[0];			
			this.MyMeasuresColumnOrder = dr["DISPLAY_ORDER"].ToString();
			this.MyMeasuresSortOrder   = dr["SORT_ORDER"].ToString();
			this.MyMeasuresSortDir	   = dr["SORT_DIRECTION"].ToString();
		}



		/// <summary>
		/// Shorthand that always saves layouts and always returns true.
		/// </summary>
		public bool Save(bool bKeepPats, bool bLoadPats, bool bAsync)
		{
			this.Save(bKeepPats,bLoadPats,bAsync,true);
			return true;
		}
		/// <summary>
		/// Sends each flagged part and clears its flag only after that call returns, so if a call
		/// throws the flag stays set. The definition goes first because SaveDefinition stores the
		/// server's PanelIEN, which a new panel (PanelIEN 0) needs before patients, shares or
		/// population can be addressed. Population runs last so it works from the saved definition.
		/// Always returns true.
		/// </summary>
		public bool Save(bool bKeepPats,bool bLoadPats,bool bAsync,bool bSaveLayouts)
		{
			if (this.IsDefDirty)  
			{
				this.SaveDefinition();
				this.IsDefDirty = false;
			}
			if (this.IsPatListDirty)
			{
				this.SavePatients();
				this.IsPatListDirty = false;
			}
			// Layouts are saved whenever bSaveLayouts is true, whatever the layout dirty flags on
			// this class hold.
			if (bSaveLayouts) this.SaveLayouts();
			if (this.IsShareListDirty)
			{
				this.SaveShares();
				this.IsShareListDirty = false;
			}
			if (this.NeedsPopulate)
			{
				this.Populate(bKeepPats,bLoadPats,bAsync);
				this.NeedsPopulate = false;
			}
			return true;

		}
		/// <summary>
		/// Builds "BQI SET PANEL DEF^owner^panel^name^desc^source name^source type^filter
		/// marker^auto-populate^status^original panel" and stores the panel number, ID and name
		/// from the reply. Example: Owner 12, Status null, PanelIEN 0, OrigPanelIEN 0, PanelName
		/// "Diabetes", PanelDesc null, SourceName "S", SourceType "M", no filters and
		/// AutoPopulateFlag "N" give "BQI SET PANEL DEF^12^^Diabetes^@^S^M^@^N^^".
		/// </summary>
		private void SaveDefinition()
		{
			string strRPC;
			string strPanelIEN = "";
			string strPanelName = "";
			strRPC = "BQI SET PANEL DEF";
			strRPC = strRPC + "^" + this.Owner.ToString();
			// Status "I" always sends the name, and sends the panel number only when one exists.
			if (this.Status == "I")
			{
				if (this.PanelIEN == 0)
				{
					strPanelIEN = "";
					strPanelName = this.PanelName;
				}
				else
				{
					strPanelIEN = this.PanelIEN.ToString();
					strPanelName = this.PanelName;
				}
			}
			// Status "T" never sends a name. On the first such save OrigPanelIEN is 0, so the
			// panel field goes empty and the current PanelIEN is kept as OrigPanelIEN, which the
			// final field then carries; later saves send PanelIEN.
			if (this.Status == "T")
			{
				if (this.OrigPanelIEN == 0)
				{
					strPanelIEN = "";
					this.OrigPanelIEN = this.PanelIEN;
				}
				else
				{
					strPanelIEN = this.PanelIEN.ToString();
				}
				strPanelName = "";
			}
			// The name is sent only while OrigPanelIEN is 0; once an original panel is recorded,
			// the name field is left empty.
			if (this.Status == "@" || this.Status == null) // added null as optional value for Odinification
			{
				if (this.PanelIEN == 0)
				{
					strPanelIEN = "";
				}
				else
				{
					strPanelIEN = this.PanelIEN.ToString();
				}
				if (this.OrigPanelIEN == 0)
				{
					strPanelName = this.PanelName.ToString();
				}
				else
				{
					strPanelName = "";
				}
			}
			strRPC = strRPC + "^" + strPanelIEN;		// Panel IEN
			strRPC = strRPC + "^" + strPanelName;	// Panel Name
			strRPC = strRPC + "^";
			// A null or empty description is sent as "@".
			if (!string.IsNullOrEmpty(this.PanelDesc)) 
				strRPC = strRPC + this.PanelDesc.ToString();
			else
				strRPC = strRPC + "@";
			strRPC = strRPC + "^";
			if (this.SourceName != string.Empty)
				strRPC = strRPC + this.SourceName.ToString();
			else
				strRPC = strRPC + "@";
			strRPC = strRPC + "^" + this.SourceType.ToString();
			strRPC = strRPC + "^";
			// Only a marker is sent here; the filter values themselves go out through Filters.Save
			// after the reply is read.
			if (this.Filters.Count > 0)
				strRPC = strRPC + "FILTER" ;
			else
				strRPC = strRPC + "@";
			strRPC = strRPC + "^";
			if (this.AutoPopulateFlag != string.Empty) strRPC = strRPC + this.AutoPopulateFlag.ToString();
			// A null Status appends nothing, leaving that field empty.
			strRPC = strRPC + "^" + this.Status;
			strRPC = strRPC + "^";
			if (this.OrigPanelIEN > 0)
			{
				strRPC = strRPC + this.OrigPanelIEN.ToString();				
			}
			
			DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
			DataRow  dr = dt.Rows[0];
			// The reply decides PanelIEN, so a new panel gets its number here; Parameters.Save,
			// Filters.Save and the later steps of Save use it.
			this.PanelIEN = iCareUtilities.RowToValInt(dr, "PANEL_IEN");
			this.PanelID = iCareUtilities.RowToValStr(dr,"PANEL_ID");
			this.PanelName = iCareUtilities.RowToValStr(dr,"PANEL_NAME");
			this.Parameters.Save();
			this.Filters.Save();
			
		}
		/// <summary>
		/// Turns pending edits in PatientList into at most two requests, one adding and one
		/// removing. Each lists DFNs joined by the 0x1C character; for example, added rows with DFN
		/// 5 and 9 give "5", 0x1C, "9". AcceptChanges at the end makes GetChanges return null, so a
		/// second Save sends nothing.
		/// </summary>
		private void SavePatients()
		{
			
			string strRPC;
			string strAdds = String.Empty;
			string strRemoves = String.Empty;
			// GetChanges returns null when no row is added, modified or deleted, so an untouched
			// list returns before any request and before AcceptChanges.
			if (this.PatientList == null || this.PatientList.GetChanges() == null) return;
			foreach (DataRow dr in this.PatientList.GetChanges().Rows)
			{
				switch (dr.RowState) 
				{
					case DataRowState.Added:
						if (strAdds == String.Empty)
						{
							strAdds = iCareUtilities.RowToValStr(dr,"DFN");
						}
						else 
						{
							strAdds = strAdds + '\x1C' + iCareUtilities.RowToValStr(dr,"DFN");
						}
						break;
					// The first else pairs with the inner empty-string test and the else-if with
					// the HIDE_MANUAL test. So "A" rows join the adds, "R" rows join the removes
					// by their original DFN, and any other value sends nothing.
					case DataRowState.Modified:
						if (iCareUtilities.RowToValStr(dr,"HIDE_MANUAL") == "A")
							if (strAdds == String.Empty)
						{
							strAdds = iCareUtilities.RowToValStr(dr,"DFN");
						}
						else 
						{
							strAdds = strAdds + '\x1C' + iCareUtilities.RowToValStr(dr,"DFN");
						}
						else if (iCareUtilities.RowToValStr(dr,"HIDE_MANUAL") == "R")
						{
							if (strRemoves == String.Empty)
							{
								strRemoves = dr["DFN",DataRowVersion.Original].ToString();
							}
							else 
							{
								strRemoves = strRemoves + '\x1C' + dr["DFN",DataRowVersion.Original].ToString();
							}							
						}
						break;
					// A deleted row's current values cannot be read, so the DFN comes from its
					// original version.
					case DataRowState.Deleted:
						if (strRemoves == String.Empty)
						{
							strRemoves = dr["DFN",DataRowVersion.Original].ToString();
						}
						else 
						{
							strRemoves = strRemoves + '\x1C' + dr["DFN",DataRowVersion.Original].ToString();
						}
						break;
				}
			}
			
			// Adds are sent before removes; each reply's RESULT cell is cast to int, which needs
			// that column to hold an Int32.
			if (strAdds != String.Empty)
			{
				strRPC = "BQI MANUAL ADD/REMOVE PATIENTS" ;
				strRPC = strRPC + "^" + this.Owner.ToString() ;
				strRPC = strRPC + "^" + this.PanelIEN.ToString() ;
				strRPC = strRPC + "^A" ;
				strRPC = strRPC + "^" + strAdds ;
				DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
				DataRow  dr = dt.Rows[0];
				int iResult = (int)dr["RESULT"] ;
			}
			
			if (strRemoves != String.Empty)
			{
				strRPC = "BQI MANUAL ADD/REMOVE PATIENTS" ;
				strRPC = strRPC + "^" + this.Owner.ToString() ;
				strRPC = strRPC + "^" + this.PanelIEN.ToString() ;
				strRPC = strRPC + "^R" ;
				strRPC = strRPC + "^" + strRemoves ;
				DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
				DataRow  dr = dt.Rows[0];
				int iResult = (int)dr["RESULT"] ;
			}
			this.PatientList.AcceptChanges();
		}

		/// <summary>
		/// Sends "BQI SET PANEL PREFS^owner^panel^^sort^dir^columns" with an empty field after the
		/// panel number. For example, Owner 12, PanelIEN 34, SortOrder "NAME", SortDir "A" and
		/// ColumnOrder "NAME;DOB" give "BQI SET PANEL PREFS^12^34^^NAME^A^NAME;DOB".
		/// </summary>
		private void SaveLayout()
		{
			string strRPC;
			strRPC = "BQI SET PANEL PREFS";
			strRPC = strRPC + "^" + this.Owner.ToString();
			strRPC = strRPC + "^" + this.PanelIEN.ToString();
			strRPC = strRPC + "^";
			strRPC = strRPC + "^" + this.SortOrder.ToString();
			strRPC = strRPC + "^" + this.SortDir.ToString();
			strRPC = strRPC + "^" + this.ColumnOrder.ToString();
			DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
			DataRow  dr = dt.Rows[0];
			int iResult = (int)dr["RESULT"] ;
		}

		private void SaveLayouts()
		{
			this.Layouts.Save();
		}

		/// <summary>
		/// Walks every row of ShareList, not only GetChanges, and sends one request for each row
		/// that is not Unchanged. Added maps to "A", Deleted to "D" and Modified to "U".
		/// AcceptChanges then drops the deleted rows and marks the rest Unchanged.
		/// </summary>
		private void SaveShares()
		{
			string strRPC;
			string strAction = "";
			foreach (DataRow dr in this.ShareList.Rows)
			{
				// Rows held in a table's Rows collection are never Detached, so one of the four
				// cases always sets strAction for the current row.
				switch (dr.RowState.ToString()) 
				{
					case "Added":
						strAction = "A";
						break;
					case "Deleted":
						strAction = "D";
						break;
					case "Modified":
						strAction = "U";
						break;
					case "Unchanged":
						strAction = "";
						break;
				}
				if (strAction != "")
				{
					strRPC = "BQI UPDATE SHARE LIST BY PANEL" ;
					strRPC = strRPC + "^" + this.Owner.ToString() ;
					strRPC = strRPC + "^" + this.PanelIEN.ToString() ;
					
					// A deleted row sends only the user and the action, read from its original
					// version because its current values cannot be accessed.
					if (dr.RowState == DataRowState.Deleted)
					{
						strRPC = strRPC +  "^" + dr["SHARE_DUZ",DataRowVersion.Original].ToString() ;
						strRPC = strRPC +  "^" +  strAction ;
					}
					else 
					{
						strRPC = strRPC + "^" + iCareUtilities.RowToValStr(dr, "SHARE_DUZ");
						strRPC = strRPC +  "^" +  strAction ;
						strRPC = strRPC +  "^" +  dr["SHARE_ACCESS"].ToString() ;
						// When the start date is blank, both date fields are sent empty. A start
						// date without an end date sends the end date field empty.
						if (dr["SHARE_START_DT"].ToString() == string.Empty)
						{
							strRPC = strRPC +  "^^";
						}
						else
						{
							// The casts require these cells to hold DateTime values whenever their
							// text is not blank.
							strRPC = strRPC +  "^" +  iCareUtilities.FormatDTforRPC((DateTime)dr["SHARE_START_DT"]);
							strRPC = strRPC +  "^" +  (dr["SHARE_END_DT"].ToString() == string.Empty ? "" : iCareUtilities.FormatDTforRPC((DateTime)dr["SHARE_END_DT"]));
						}
						// The trailing caret leaves one final empty field in the request.
						strRPC = strRPC +  "^" +  dr["SHARE_LAYOUTS"].ToString() ;
						strRPC = strRPC +  "^" ;
					}
					DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
					DataRow  drResult = dt.Rows[0];
					int iResult = (int)drResult["RESULT"] ;
				}
			}
			this.ShareList.AcceptChanges();

		}
		/// <summary>
		/// Same request shape as SaveLayout, including the empty field, carrying the GPRA sort
		/// order, direction and column order.
		/// </summary>
		private void SaveGPRALayout()
		{
			string strRPC;
			
			strRPC = "BQI SET GPRA VIEW";
			strRPC = strRPC + "^" + this.Owner.ToString();
			strRPC = strRPC + "^" + this.PanelIEN.ToString();
			strRPC = strRPC + "^";
			strRPC = strRPC + "^" + this.GPRASortOrder.ToString();
			strRPC = strRPC + "^" + this.GPRASortDir.ToString();
			strRPC = strRPC + "^" + this.GPRAColumnOrder.ToString();
			DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
			DataRow  dr = dt.Rows[0];
			int iResult = (int)dr["RESULT"] ;
		}

		/// <summary>
		/// Same request shape as SaveLayout, including the empty field, carrying the reminders sort
		/// order, direction and column order.
		/// </summary>
		private void SaveRemindersLayout()
		{
			string strRPC;
			
			strRPC = "BQI SET REMINDERS VIEW";
			strRPC = strRPC + "^" + this.Owner.ToString();
			strRPC = strRPC + "^" + this.PanelIEN.ToString();
			strRPC = strRPC + "^";
			strRPC = strRPC + "^" + this.RemindersSortOrder.ToString();
			strRPC = strRPC + "^" + this.RemindersSortDir.ToString();
			strRPC = strRPC + "^" + this.RemindersColumnOrder.ToString();
			DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
			DataRow  dr = dt.Rows[0];
			int iResult = (int)dr["RESULT"] ;
		}

		/// <summary>
		/// Unlike the GPRA and reminders requests, no empty field follows the panel number: "BQI
		/// SET MEASURES VIEW^owner^panel^sort^dir^columns".
		/// </summary>
		private void SaveMeasuresLayout()
		{
			string strRPC;
			
			strRPC = "BQI SET MEASURES VIEW";
			strRPC = strRPC + "^" + this.Owner.ToString();
			strRPC = strRPC + "^" + this.PanelIEN.ToString();
			strRPC = strRPC + "^" + this.MyMeasuresSortOrder.ToString();
			strRPC = strRPC + "^" + this.MyMeasuresSortDir.ToString();
			strRPC = strRPC + "^" + this.MyMeasuresColumnOrder.ToString();
			DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
			DataRow  dr = dt.Rows[0];
			int iResult = (int)dr["RESULT"] ;
		}

		/// <summary>
		/// The field after the panel number carries CareManagementRegisterType, giving "BQI SET
		/// CARE MGMT VIEW^owner^panel^type^sort^dir^columns".
		/// </summary>
		private void SaveRegisterMainLayout()
		{
			string strRPC;
			
			strRPC = "BQI SET CARE MGMT VIEW";
			strRPC = strRPC + "^" + this.Owner.ToString();
			strRPC = strRPC + "^" + this.PanelIEN.ToString();
			strRPC = strRPC + "^" + CareManagementRegisterType;
			strRPC = strRPC + "^" + this.RegisterMainSortOrder.ToString();
			strRPC = strRPC + "^" + this.RegisterMainSortDir.ToString();
			strRPC = strRPC + "^" + this.RegisterMainColumnOrder.ToString();
			DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelDef");
			DataRow  dr = dt.Rows[0];
			int iResult = (int)dr["RESULT"] ;
		}

		/// <summary>
		/// When bAsync is false, asks the server to repopulate with "BQI POPULATE
		/// PANEL^owner^panel^Y" if bPreserveManualPats is true and "^N" otherwise; when bAsync is
		/// true, no request is sent here. Either way the patient list is reloaded only when
		/// bLoadPats is true, and the method returns true.
		/// </summary>
		public bool Populate(bool bPreserveManualPats,bool bLoadPats,bool bAsync)
		{
			if (!bAsync)
			{
				string strRPC;
				string strExcludeMan = "N";
				strRPC = "BQI POPULATE PANEL";
				strRPC = strRPC + "^" + this.Owner.ToString();
				strRPC = strRPC + "^" + this.PanelIEN.ToString();
				if (bPreserveManualPats) strExcludeMan = "Y";
				strRPC = strRPC + "^" + strExcludeMan;			
				DataTable dt = iCareDocumentManager.Current.RPMSDataTable(strRPC,"PanelPop");
				DataRow  dr = dt.Rows[0];
			}
			if (bLoadPats) this.LoadPatients();
			return true;
		}
		
		/// <summary>
		/// Starts from a shallow MemberwiseClone, then replaces Parameters and Filters with their
		/// clones, whose setters re-parent them to the copy. The two tables are replaced with Copy,
		/// so edits to them stay apart. Layouts and DocManager are not replaced, so both documents
		/// refer to the same objects, and the layouts' parent still points at the source.
		/// </summary>
		public object Clone()
		{
			PnlDocument NewPanel = (PnlDocument)this.MemberwiseClone();
			NewPanel.Parameters = (PnlParams)this.Parameters.Clone();
			NewPanel.Filters = (PnlFilters)this.Filters.Clone();
			NewPanel.PatientList = this.PatientList == null ? null : this.PatientList.Copy();
			NewPanel.ShareList = this.ShareList == null ? null : this.ShareList.Copy();
			return NewPanel;
		}
	
	}
}
