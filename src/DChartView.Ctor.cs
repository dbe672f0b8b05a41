using System;
using System.Data;
using System.Windows.Forms;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Provides a compellingly beautiful chart view of form names and data. 
	/// </summary>
	public partial class DChartView : Form
	{

		#region DECLARE_LOCAL_VARIABLE

		private System.ComponentModel.IContainer components = null;

		#endregion

		#region CONSTRUCTOR

		public DChartView()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// This form requires a form data definition table which has the metadata about the measurments
		/// that are availble for review in the spreadsheet and other methods of display.
		/// </summary>
		public System.Data.DataTable FormDefTable
		{
			get
			{
				return this.m_dtFormDef;
			}
			set
			{
				this.m_dtFormDef = value;
			}
		}

		// Exposed for the intent of form framing.
		public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager MainMenuToolBarManager
		{
			get
			{
				return this.utbmTextViewMainMenu;
			}
		}

		// Exposed for the intent of form framing.
		public Infragistics.Win.UltraWinGrid.UltraGrid GenericGrid
		{
			get
			{
				return this.ugdGeneric;
			}
		}

		/// <summary>
		/// Performance boost over Data View - holds the stuff the user actually wants to see.   
		/// </summary>
		public System.Data.DataTable FormDataTable
		{
			get
			{
				return m_dtFormData;
			}
			set
			{
				m_dtFormData = value;
			}
		}

		/// <summary>
		/// Performance boost over Data View - holds the working version of the user data.  
		/// </summary>
		private System.Data.DataTable FormWorkDataTable
		{
			get
			{
				return m_dtFormWorkingData;
			}
			set
			{
				m_dtFormWorkingData = value;
			}
		}

		/// <summary>
		/// Performance boost over Data View - holds the measurements on which the user can view and filter data.   
		/// </summary>
		public System.Data.DataTable FormDataInformationTable
		{
			get
			{
				return m_dtFormDataInformation;
			}
			set
			{
				m_dtFormDataInformation = value;
			}
		}

		/// <summary>
		/// Default Time Interval Selection.
		/// </summary>
		public string DefaultTimeInterval
		{
			get
			{
				return m_strDefaultTimeInterval;
			}
			set
			{
				m_strDefaultTimeInterval = value;
			}
		}

		/// <summary>
		/// Default Measurement Type Selection.
		/// </summary>
		public string DefaultMeasurementType
		{
			get
			{
				return m_strDefaultMeasurementType;
			}
			set
			{
				m_strDefaultMeasurementType = value;
			}
		}

		/// <summary>
		/// This form can convert underscores to spaces and print more pretty results.  
		/// Set RemoveUnderlines to true to turn on this pretty features.
		/// </summary>
		public bool RemoveUnderlines
		{
			get
			{
				return m_bRemoveUnderlines;
			}
			set
			{
				m_bRemoveUnderlines = value;
			}
		}

		/// <summary>
		/// Header text based on selection information.
		/// </summary>
		public string HeaderText
		{
			get
			{
				return m_strHeaderText;
			}
			set
			{
				m_strHeaderText = value;
			}
		}

		/// <summary>
		/// This method sets up the data fields and prepares the form to start.
		/// </summary>
		public void InitializeForm()
		{

			// The information table must hold a Display column, which the list shows and the
			// default is matched against, and a Field column, which is the selected value.
			lbMeasurementType.DisplayMember = "Display";
			lbMeasurementType.ValueMember = "Field";

			// Tag reads "Initializing" only while this method sets the source and selection, so
			// selection-change code can tell setup from a user choice.
			lbMeasurementType.Tag = "Initializing";
			lbMeasurementType.DataSource = FormDataInformationTable.DefaultView;

			// The default must not be null; only an empty string takes the first-row branch.
			if (this.DefaultMeasurementType != "")
			{

				// FindStringExact returns -1 when no Display text matches, and SetSelected rejects
				// -1, so a non-empty default must name an existing measurement.
				lbMeasurementType.SetSelected(lbMeasurementType.FindStringExact(this.DefaultMeasurementType.ToString()), true);
				lbMeasurementType.Update();
			}
			else
			{

				// This needs at least one row in the information table.
				lbMeasurementType.SelectedIndex = 0;
				DataRowView drv = (DataRowView)lbMeasurementType.SelectedItem;
				// The default is written back so later reads give the measurement actually shown.
				this.DefaultMeasurementType = drv["Display"].ToString();
				lbMeasurementType.Update();
			}
			lbMeasurementType.Tag = null;

			cboTimeInterval.Tag = "Initializing";
			// Word labels map to the combo's numeric items, such as "Two weeks" to "2 weeks".
			// "Date Range" and unknown values fall back to "Ever".
			switch (this.DefaultTimeInterval.ToString())
			{
				case "One week":
					cboTimeInterval.SelectedItem = "1 week";
					break;
				case "Two weeks":
					cboTimeInterval.SelectedItem = "2 weeks";
					break;
				case "One month":
					cboTimeInterval.SelectedItem = "1 month";
					break;
				case "Three months":
					cboTimeInterval.SelectedItem = "3 months";
					break;
				case "Six months":
					cboTimeInterval.SelectedItem = "6 months";
					break;
				case "One year":
					cboTimeInterval.SelectedItem = "1 year";
					break;
				case "Two years":
					cboTimeInterval.SelectedItem = "2 years";
					break;
				case "Ever":
					cboTimeInterval.SelectedItem = "Ever";
					break;
				case "Date Range":
					cboTimeInterval.SelectedItem = "Ever";
					break;
				default:
					cboTimeInterval.SelectedItem = "Ever";
					break;
			}
			cboTimeInterval.Tag = null;

			//Initializing X Axis X Axis combobox
			cboXaxisDateRange.Tag = "Initializing";
			// The x-axis scale grows with the period: one week uses Days, two weeks Weeks, one to
			// six months Months, and everything else Years.
			switch (this.DefaultTimeInterval.ToString())
			{
				case "One week":
					cboXaxisDateRange.SelectedItem = "Days";
					break;
				case "Two weeks":
					cboXaxisDateRange.SelectedItem = "Weeks";
					break;
				case "One month":
					cboXaxisDateRange.SelectedItem = "Months";
					break;
				case "Three months":
					cboXaxisDateRange.SelectedItem = "Months";
					break;
				case "Six months":
					cboXaxisDateRange.SelectedItem = "Months";
					break;
				case "One year":
					cboXaxisDateRange.SelectedItem = "Years";
					break;
				case "Two years":
					cboXaxisDateRange.SelectedItem = "Years";
					break;
				case "Ever":
					cboXaxisDateRange.SelectedItem = "Years";
					break;
				case "Date Range":
					cboXaxisDateRange.SelectedItem = "Years";
					break;
				default:
					cboXaxisDateRange.SelectedItem = "Years";
					break;
			}
			cboXaxisDateRange.Tag = null;

			// Runs only after all three selections are set and their Tags are cleared.
			RefreshView();

		}

	}



}
