/*
 * Holds the inputs for starting a progressive load as one object: connection info, RPC call text,
 * target DataTable, completion delegate and two original dirty flags, one of them for the
 * template. Each value can be set through the six-parameter constructor or through its property,
 * and each property returns exactly what was last stored.
 */
using System;
using System.Data;


namespace GalvoZa.iCare
{
	/// <summary>
	/// Custom arguments classes needed to pass information to the BackgroundWorker thread
	/// </summary>
	public  class ProgressiveLoadBWStartArgs
	{
		private GalvoZa.BMXNet.BMXNetConnectInfo m_bmxConnection = null;
		private string m_strRPC = null;
		private System.Data.DataTable m_dtTarget = new DataTable("Target");
		private System.Delegate m_delProcessingComplete = null;

		private bool m_bOrigDirtyFlagValue = false;
		private bool m_bOrigTmplDirtyFlagValue = false;

		/// <summary>
		/// Leaves connection info, RPC text and delegate null, both flags false, and the table as a
		/// new empty DataTable named "Target"; these stay that way until their properties are set.
		/// </summary>
		public ProgressiveLoadBWStartArgs()
		{ 
		}

		public ProgressiveLoadBWStartArgs(
			GalvoZa.BMXNet.BMXNetConnectInfo BMXNetConnectInfo, 
			string RPCCallText, 
			System.Data.DataTable TargetDataTable, 
			System.Delegate ProcessingCompleteDelegate, 
			bool bOrigDirtyFlagValue,
			bool bOrigTmplDirtyFlagValue)
		{
			m_bmxConnection = BMXNetConnectInfo;
			m_strRPC = RPCCallText;
			m_delProcessingComplete = ProcessingCompleteDelegate;
			// The connection, delegate and table are stored as references, not copies, so changes
			// made through the caller's reference are seen here too.
			m_dtTarget = TargetDataTable;
			m_bOrigDirtyFlagValue = bOrigDirtyFlagValue;
			m_bOrigTmplDirtyFlagValue = bOrigTmplDirtyFlagValue;
		}

		public GalvoZa.BMXNet.BMXNetConnectInfo BMXNetConnectInfo
		{
			get
			{
				return m_bmxConnection; 
			}
			set
			{
				m_bmxConnection = value;
			}
		}

		public string RPCCallText
		{
			get
			{
				return m_strRPC;
			}
			set
			{
				m_strRPC = value;
			}
		}

        public System.Data.DataTable TargetDataTable
		{
			get
			{
				return m_dtTarget;
			}
			set
			{
				m_dtTarget = value;
			}
		}
		public System.Delegate ProcessingCompleteDelegate
		{
			get
			{
				return m_delProcessingComplete;
			}
			set
			{
				m_delProcessingComplete = value;
			}
		}

		public bool OrigDirtyFlagValue //Needed to to update buttons
		{
			get
			{
				return m_bOrigDirtyFlagValue;
			}
			set
			{
				m_bOrigDirtyFlagValue = value;
			}
		}


		public bool OrigTmplDirtyFlagValue //Needed to to update buttons
		{
			get
			{
				return m_bOrigTmplDirtyFlagValue;
			}
			set
			{
				m_bOrigTmplDirtyFlagValue = value;
			}
		}
	}
}
