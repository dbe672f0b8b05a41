/*
 * Holds three settable values as one object: a target DataTable, a completion delegate and an
 * original dirty flag. The constructor with parameters sets all three; the parameterless one
 * leaves an empty table named "Target", a null delegate and false.
 */
using System;
using System.Data;


namespace GalvoZa.iCare
{
	public class ProgressiveLoadBWCompleteArgs
	{
		private System.Data.DataTable m_dtTarget = new DataTable("Target");
		private System.Delegate m_delProcessingComplete = null;
		private bool m_bOrigDirtyFlagValue = false;


		public ProgressiveLoadBWCompleteArgs()
		{
		}

		public ProgressiveLoadBWCompleteArgs(System.Data.DataTable TargetDataTable, System.Delegate ProcessingCompleteDelegate, bool OrigDirtyFlagValue)
		{
			m_delProcessingComplete = ProcessingCompleteDelegate;
			// The passed table replaces the empty "Target" table from the field initializer, even
			// when the passed value is null.
			m_dtTarget = TargetDataTable;	
			m_bOrigDirtyFlagValue = OrigDirtyFlagValue;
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

	}
}
