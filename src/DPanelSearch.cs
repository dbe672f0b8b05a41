/*
 * A non-modal find dialog that searches the rows of an UltraGrid supplied through SearchGrid. The
 * constructor fills the option combos. Find Next copies the control values into a lazily created
 * clsPanelSearchInfo and adds the search text to a short history. Search then walks sibling rows
 * from the active row and tests each one with MatchText, which calls Match and MatchDate. On a hit
 * the grid's active row and cell move to the match; Search reports a miss in a message box, while
 * QuietSearch returns false. Closing only hides the form, so one instance is reused through
 * ShowMe.
 */
namespace GalvoZa.iCare
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Windows.Forms.Design;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win;
    using Infragistics.Win.UltraWinEditors;

	public class DPanelSearch : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.CheckBox chkMatchCase;
		internal System.Windows.Forms.ComboBox cboSearchDirection;
		internal System.Windows.Forms.ComboBox cboMatch;
		internal System.Windows.Forms.ComboBox cboLookIn;
		internal System.Windows.Forms.ComboBox cboFindWhat;
		internal System.Windows.Forms.Label lblSearchDirection;
		internal System.Windows.Forms.Label lblMatch;
		internal System.Windows.Forms.Label lblLookIn;
		internal System.Windows.Forms.Label lblFindWhat;
		internal System.Windows.Forms.Button cmdCancel;
		internal System.Windows.Forms.Button cmdFindNext;

		/// <summary>
		/// Backing field for SearchInfo, created on first access of that property. Match,
		/// MatchText, Search and QuietSearch read the field directly, so SearchInfo must have been
		/// read first; ProcessSearch does this.
		/// </summary>
		private clsPanelSearchInfo m_searchInfo;
		private Infragistics.Win.UltraWinGrid.UltraGrid m_gridSearch;
		private System.Windows.Forms.CheckBox chkAddSearch;
		private System.Windows.Forms.Panel panel1;

		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Button btnSearchRPMS;
		/// <summary>
		/// Column of the most recent match, set by MatchText and used by Search to choose the
		/// active cell. It is never reset, so it keeps the column from the previous hit.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGridColumn m_oColumn;

		public DPanelSearch()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the populate methods use the combo boxes it
			// creates.
			InitializeForm();
		}
		
		private void InitializeComponent()
		{
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.cboSearchDirection = new System.Windows.Forms.ComboBox();
            this.lblSearchDirection = new System.Windows.Forms.Label();
            this.cboMatch = new System.Windows.Forms.ComboBox();
            this.lblMatch = new System.Windows.Forms.Label();
            this.cboLookIn = new System.Windows.Forms.ComboBox();
            this.lblLookIn = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdFindNext = new System.Windows.Forms.Button();
            this.cboFindWhat = new System.Windows.Forms.ComboBox();
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.chkAddSearch = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSearchRPMS = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.Location = new System.Drawing.Point(240, 72);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(96, 24);
            this.chkMatchCase.TabIndex = 21;
            this.chkMatchCase.Text = "Match Case";
            // 
            // cboSearchDirection
            // 
            this.cboSearchDirection.Location = new System.Drawing.Point(64, 72);
            this.cboSearchDirection.Name = "cboSearchDirection";
            this.cboSearchDirection.Size = new System.Drawing.Size(168, 21);
            this.cboSearchDirection.TabIndex = 20;
            // 
            // lblSearchDirection
            // 
            this.lblSearchDirection.AutoSize = true;
            this.lblSearchDirection.Location = new System.Drawing.Point(8, 72);
            this.lblSearchDirection.Name = "lblSearchDirection";
            this.lblSearchDirection.Size = new System.Drawing.Size(44, 13);
            this.lblSearchDirection.TabIndex = 19;
            this.lblSearchDirection.Text = "Search:";
            // 
            // cboMatch
            // 
            this.cboMatch.Location = new System.Drawing.Point(64, 40);
            this.cboMatch.Name = "cboMatch";
            this.cboMatch.Size = new System.Drawing.Size(168, 21);
            this.cboMatch.TabIndex = 18;
            // 
            // lblMatch
            // 
            this.lblMatch.AutoSize = true;
            this.lblMatch.Location = new System.Drawing.Point(8, 40);
            this.lblMatch.Name = "lblMatch";
            this.lblMatch.Size = new System.Drawing.Size(40, 13);
            this.lblMatch.TabIndex = 17;
            this.lblMatch.Text = "Match:";
            // 
            // cboLookIn
            // 
            this.cboLookIn.Location = new System.Drawing.Point(64, 8);
            this.cboLookIn.Name = "cboLookIn";
            this.cboLookIn.Size = new System.Drawing.Size(168, 21);
            this.cboLookIn.TabIndex = 16;
            // 
            // lblLookIn
            // 
            this.lblLookIn.AutoSize = true;
            this.lblLookIn.Location = new System.Drawing.Point(8, 8);
            this.lblLookIn.Name = "lblLookIn";
            this.lblLookIn.Size = new System.Drawing.Size(46, 13);
            this.lblLookIn.TabIndex = 15;
            this.lblLookIn.Text = "Look In:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(347, 64);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(105, 23);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdFindNext
            // 
            this.cmdFindNext.Location = new System.Drawing.Point(347, 8);
            this.cmdFindNext.Name = "cmdFindNext";
            this.cmdFindNext.Size = new System.Drawing.Size(105, 23);
            this.cmdFindNext.TabIndex = 13;
            this.cmdFindNext.Text = "Find Next";
            this.cmdFindNext.Click += new System.EventHandler(this.cmdFindNext_Click);
            // 
            // cboFindWhat
            // 
            this.cboFindWhat.Location = new System.Drawing.Point(72, 8);
            this.cboFindWhat.Name = "cboFindWhat";
            this.cboFindWhat.Size = new System.Drawing.Size(240, 21);
            this.cboFindWhat.TabIndex = 12;
            // 
            // lblFindWhat
            // 
            this.lblFindWhat.AutoSize = true;
            this.lblFindWhat.Location = new System.Drawing.Point(8, 16);
            this.lblFindWhat.Name = "lblFindWhat";
            this.lblFindWhat.Size = new System.Drawing.Size(59, 13);
            this.lblFindWhat.TabIndex = 11;
            this.lblFindWhat.Text = "Find What:";
            // 
            // chkAddSearch
            // 
            this.chkAddSearch.Location = new System.Drawing.Point(8, 73);
            this.chkAddSearch.Name = "chkAddSearch";
            this.chkAddSearch.Size = new System.Drawing.Size(192, 16);
            this.chkAddSearch.TabIndex = 22;
            this.chkAddSearch.Text = "Show Additional Search Options";
            this.chkAddSearch.CheckedChanged += new System.EventHandler(this.chkAddSearch_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkMatchCase);
            this.panel1.Controls.Add(this.cboSearchDirection);
            this.panel1.Controls.Add(this.lblSearchDirection);
            this.panel1.Controls.Add(this.cboMatch);
            this.panel1.Controls.Add(this.lblMatch);
            this.panel1.Controls.Add(this.cboLookIn);
            this.panel1.Controls.Add(this.lblLookIn);
            this.panel1.Location = new System.Drawing.Point(8, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(444, 104);
            this.panel1.TabIndex = 23;
            this.panel1.Visible = false;
            // 
            // btnSearchRPMS
            // 
            this.btnSearchRPMS.Location = new System.Drawing.Point(347, 35);
            this.btnSearchRPMS.Name = "btnSearchRPMS";
            this.btnSearchRPMS.Size = new System.Drawing.Size(105, 23);
            this.btnSearchRPMS.TabIndex = 24;
            this.btnSearchRPMS.Text = "Search All RPMS";
            this.btnSearchRPMS.Click += new System.EventHandler(this.btnSearchRPMS_Click);
            // 
            // DPanelSearch
            // 
            this.AcceptButton = this.cmdFindNext;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(464, 210);
            this.Controls.Add(this.btnSearchRPMS);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkAddSearch);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdFindNext);
            this.Controls.Add(this.cboFindWhat);
            this.Controls.Add(this.lblFindWhat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DPanelSearch";
            this.Text = "Quick Patient Search (within Panel)";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DSearchInfo_Closing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		public clsPanelSearchInfo SearchInfo
		{
			get
			{
				if(m_searchInfo == null) m_searchInfo = new clsPanelSearchInfo();
				return m_searchInfo;
			}
		}
		public UltraGrid SearchGrid
		{
			get {return m_gridSearch;}
			set {m_gridSearch = value;}
		}

		#region Initialize Functions
		private void InitializeForm()
		{
			PopulateLookInCombo();
			PopulateSearchContentCombo();
			PopulateSearchDirectionCombo();
		}
		private void PopulateLookInCombo()
		{
			// Each Value string is looked up as a grid column key by MatchText. The first row's
			// value is not one of the identifier keys, so selecting it makes MatchText fall back
			// to scanning the PN, HRN and DOB columns.
			System.Data.DataTable DT = new System.Data.DataTable();
			DT.Columns.Add(new System.Data.DataColumn("Display", typeof(string)));
			DT.Columns.Add(new System.Data.DataColumn("Value", typeof(string)));
			DT.Rows.Add(DT.NewRow());
			DT.Rows[0][0] = "All Identifiers(Name,HRN,DOB)";
			DT.Rows[0][1] = "All columns";

			System.Data.DataRow DR = DT.NewRow();
			DR["Display"] = "Patient Name"; 
			DR["Value"] = "PN";
			DT.Rows.Add(DR);

			DR = DT.NewRow();
			DR["Display"] = "HRN"; 
			DR["Value"] = "HRN";
			DT.Rows.Add(DR);

			DR = DT.NewRow();
			DR["Display"] = "DOB"; 
			DR["Value"] = "DOB";
			DT.Rows.Add(DR);

			cboLookIn.DataSource = DT;
			cboLookIn.DisplayMember = "Display";
			cboLookIn.ValueMember = "Value";
			cboLookIn.SelectedIndex = 0;
		}
		private void PopulateSearchDirectionCombo()
		{
			cboSearchDirection.Items.Clear();
			System.Array oValues = System.Enum.GetValues(typeof(PanelSearchDirectionEnum));
			string[] oNames = System.Enum.GetNames(typeof(PanelSearchDirectionEnum));

			for(int i = 0; i < oNames.Length; i++)
			{cboSearchDirection.Items.Add(oNames[i]);}
			// The Tag keeps the enum values in the same order as the names in Items, so
			// ProcessSearch can map SelectedIndex back to an enum value. Index 2 selects the third
			// entry in value order.
			cboSearchDirection.Tag = oValues;
			cboSearchDirection.SelectedIndex = 2;
		}
		private void PopulateSearchContentCombo()
		{
			cboMatch.Items.Clear();
			System.Array oValues = System.Enum.GetValues(typeof(PanelSearchContentEnum));
			string[] oNames = System.Enum.GetNames(typeof(PanelSearchContentEnum));

			for(int i = 0; i < oNames.Length; i++)
			{cboMatch.Items.Add(oNames[i]);}
			// Same parallel name/value scheme as the direction combo; index 0 selects the first
			// content mode.
			cboMatch.Tag = oValues;
			cboMatch.SelectedIndex = 0;
		}
		#endregion

		#region Core Search Functions
		private void ProcessSearch()
		{
			SearchInfo.strSearchString = cboFindWhat.Text;

			System.Array oValues = (System.Array)cboSearchDirection.Tag;
			SearchInfo.searchDirection = (PanelSearchDirectionEnum)oValues.GetValue(cboSearchDirection.SelectedIndex);

			oValues = (System.Array)cboMatch.Tag;
			SearchInfo.searchContent = (PanelSearchContentEnum)oValues.GetValue(cboMatch.SelectedIndex);

			SearchInfo.bMatchCase = chkMatchCase.Checked;
			SearchInfo.strLookIn = cboLookIn.SelectedValue.ToString();

			// Keeps a most-recent-first history of distinct search strings. The Contains test is
			// an exact string comparison. When an eleventh entry is inserted at the top, the entry
			// pushed to index 10 is removed, so at most ten remain.
			if(!cboFindWhat.Items.Contains(cboFindWhat.Text)){
				cboFindWhat.Items.Insert(0, cboFindWhat.Text);
				if(cboFindWhat.Items.Count > 10) cboFindWhat.Items.RemoveAt(10);
			}

			Search();
		}
		/// <summary>
		/// Shown modelessly and on top so the user can keep working in the grid. Setting
		/// CancelButton makes Escape click Close, which only hides the form.
		/// </summary>
		public void ShowMe()
		{
			this.CancelButton = cmdCancel;
			this.KeyPreview = true;
			this.TopMost = true;
			this.Show();
			this.BringToFront();
		}
		/// <summary>
		/// Upper-cases both strings unless match case is on, then applies the content mode.
		/// AnyPartOfField slides a window across the cell: "ith" against "SMITH" becomes "ITH" and
		/// tries start positions 0 to 2, matching at 2. An empty search string matches any cell,
		/// because a zero-length substring always equals it. Any other content value returns false.
		/// </summary>
		private bool Match(String strUserString, string strCellValue)
		{
			if(!m_searchInfo.bMatchCase){
				strUserString = strUserString.ToUpper();
				strCellValue = strCellValue.ToUpper();
			}
			if(m_searchInfo.searchContent == PanelSearchContentEnum.AnyPartOfField){
				if(strUserString.Length > strCellValue.Length) return false;
				else if(strUserString.Length == strCellValue.Length){
					if(strUserString == strCellValue) return true;
					else return false;
				}
				else {
					for (int i = 0; i <= (strCellValue.Length - strUserString.Length); i++)
					{
						if (strUserString == strCellValue.Substring(i, strUserString.Length)) return true;
					}
					return false;
				}
			}
			else if(m_searchInfo.searchContent == PanelSearchContentEnum.WholeField){
				if(strUserString == strCellValue)return true;
				else return false;
			}
			else if(m_searchInfo.searchContent == PanelSearchContentEnum.StartOfField){
				// StartOfField treats each newline-separated line of the cell separately. Without
				// a comma, the cell matches if any line starts with the search text.
				string[] oData = strCellValue.Split(new char[]{'\n'});
				if (!strUserString.Contains(","))
				{
					bool bMatch = false;
					foreach (string sData in oData)
					{
						if(strUserString.Length > sData.Length) continue;
						else if(strUserString.Length == sData.Length){
							if(strUserString == sData) bMatch = true;
						}
						else {
							if(sData.StartsWith(strUserString)) bMatch = true;
						}
					}
					return bMatch;
				}
				else
				{
					// With a comma, pieces 1 and 2 of the search text are compared as prefixes
					// against pieces 1 and 2 of each line. bMatch starts true and any failing line
					// clears it, so every line must match.
					bool bMatch = true;
					foreach (string sData in oData)
					{
						for (int i = 1; i <= 2; i++)
						{
							string sPiece = GalvoZa.BMXNet.BMXNetLib.Piece(strUserString, ",", i);
							string sDataPiece = GalvoZa.BMXNet.BMXNetLib.Piece(sData, ",", i);

							if (sPiece.Length > sDataPiece.Length)
							{
								bMatch = false;
								break;
							}
							else if (sPiece.Length == sDataPiece.Length)
							{
								if(sPiece != sDataPiece)
								{
									bMatch = false;
									break;
								}
							}
							else 
							{
								if (sDataPiece.Substring(0, sPiece.Length) != sPiece)
								{
									bMatch = false;
									break;
								}
							}
						}
					}
					return bMatch;
				}
				
			}
			return false;
		}
		private bool MatchDate(String strUserString, DateTime DTCellValue)
		{
			// Eight digits are split two/two/four and joined with slashes before DateTime.Parse
			// reads them under the current culture. Only the date parts are compared, and text
			// that cannot be parsed gives false.
			if(strUserString.Length == 8 && iCareUtilities.IsInteger(strUserString))
			{
				string strTemp = strUserString.Substring(0, 2) + "/";
				strTemp = strTemp + strUserString.Substring(2, 2) + "/";
				strTemp = strTemp + strUserString.Substring(4, 4);
				strUserString = strTemp;
			}
			try
			{
				DateTime DTUser = DateTime.Parse(strUserString);
				return (DTUser.Date == DTCellValue.Date);
			}
			catch (FormatException FormatExc)
			{
				FormatExc.GetType();
				return false;	
			}
		}
		/// <summary>
		/// Returns false for a null row, which ends the sibling walks in Search. If strLookIn names
		/// an existing column, only that column is tested. Otherwise only the PN, HRN and DOB
		/// columns are scanned.
		/// </summary>
		private bool MatchText(UltraGridRow ugrRow)
		{
			if(ugrRow == null) return false;
			string strColKey = m_searchInfo.strLookIn;
			bool bSearchAll = true;
			if(m_gridSearch.DisplayLayout.Bands[0].Columns.Exists(strColKey)) bSearchAll = false;
			if(bSearchAll)
			{
				foreach(UltraGridColumn oCol in m_gridSearch.DisplayLayout.Bands[0].Columns)
				{
					if (!(oCol.Key == "PN" || oCol.Key == "HRN" || oCol.Key == "DOB"))
						continue;
					// Empty cells are skipped. DateTime columns get a second chance through
					// MatchDate when the text match fails, which needs the cell Value to cast to
					// DateTime.
					if(ugrRow.Cells[oCol.Key].Text != String.Empty)
					{
						if(Match(m_searchInfo.strSearchString, ugrRow.Cells[oCol.Key].Text))
						{
							m_oColumn = oCol;
							return true;
						}
						if (oCol.DataType == typeof(DateTime))
						{
							if (MatchDate(m_searchInfo.strSearchString, (DateTime)ugrRow.Cells[oCol.Key].Value))
							{
								m_oColumn = oCol;
								return true;
							}
						}
					}
				}
			}
			else
			{
				// The single-column path uses text matching only and never calls MatchDate, even
				// for a date column.
				UltraGridColumn oColumn = m_gridSearch.DisplayLayout.Bands[0].Columns[strColKey];
				if(ugrRow.Cells[oColumn.Key].Text != String.Empty)
				{
					if(Match(m_searchInfo.strSearchString, ugrRow.Cells[oColumn.Key].Text))
					{
						m_oColumn = oColumn;
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Starts from the active row, or from the first row if none is active. Each loop steps to
		/// the sibling before testing, so the starting row is never tested in Down or Up and the
		/// next occurrence is found. Up from the first row gets a null sibling, so MatchText fails
		/// and the loop ends.
		/// </summary>
		public void Search()
		{
            UltraGridRow ugrRow = m_gridSearch.ActiveRow;


            if (ugrRow == null) ugrRow = m_gridSearch.GetRow(ChildRow.First);
			if(m_searchInfo.searchDirection == PanelSearchDirectionEnum.Down){
				while (ugrRow != null){
					ugrRow = ugrRow.GetSibling(SiblingRow.Next);
					if(MatchText(ugrRow))
					{
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							// Puts the active cell on the matched column and leaves edit mode so
							// the cell is not opened for editing. Select moves focus to the grid.
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return;
					}
				}
			}
			else if(m_searchInfo.searchDirection == PanelSearchDirectionEnum.Up){
				while (ugrRow != null){
					ugrRow = ugrRow.GetSibling(SiblingRow.Previous);
					if(MatchText(ugrRow))
					{
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return;
					}
				}
			}
			else if(m_searchInfo.searchDirection == PanelSearchDirectionEnum.All){
				while (ugrRow != null){
					ugrRow = ugrRow.GetSibling(SiblingRow.Next);
					if(MatchText(ugrRow)){
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return;
					}
				}
				// In All mode, when the forward walk reaches the end, the search wraps to the
				// first row and tests from there, including rows above the start and the start row
				// itself.
				ugrRow = m_gridSearch.GetRow(ChildRow.First);
				while(ugrRow != null)
				{
					if(MatchText(ugrRow)){
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return;
					}
					ugrRow = ugrRow.GetSibling(SiblingRow.Next);
				}

			}
			// Reached when no row matched, or when the direction is none of Down, Up or All.
			MessageBox.Show("No other occurrences of '" + m_searchInfo.strSearchString + "' were found.", "Datagrid Search Results", MessageBoxButtons.OK, MessageBoxIcon.None );
		
		}
		/// <summary>
		/// Same row walk and selection as Search, but it reports the result as a return value
		/// instead of a message box.
		/// </summary>
		public bool QuietSearch()
		{
			UltraGridRow ugrRow = m_gridSearch.ActiveRow;
			if(ugrRow == null) ugrRow = m_gridSearch.GetRow(ChildRow.First);
			if(m_searchInfo.searchDirection == PanelSearchDirectionEnum.Down){
				while (ugrRow != null){
					ugrRow = ugrRow.GetSibling(SiblingRow.Next);
					if(MatchText(ugrRow))
					{
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return true;
					}
				}
			}
			else if(m_searchInfo.searchDirection == PanelSearchDirectionEnum.Up){
				while (ugrRow != null){
					ugrRow = ugrRow.GetSibling(SiblingRow.Previous);
					if(MatchText(ugrRow))
					{
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return true;
					}
				}
			}
			else if(m_searchInfo.searchDirection == PanelSearchDirectionEnum.All){
				while (ugrRow != null){
					ugrRow = ugrRow.GetSibling(SiblingRow.Next);
					if(MatchText(ugrRow)){
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return true;
					}
				}
				ugrRow = m_gridSearch.GetRow(ChildRow.First);
				while(ugrRow != null)
				{
					if(MatchText(ugrRow)){
						m_gridSearch.ActiveRow = ugrRow;
						if(m_oColumn != null)
						{
							m_gridSearch.ActiveCell = ugrRow.Cells[m_oColumn.Key];
							m_gridSearch.PerformAction(UltraGridAction.ExitEditMode, false, false);
							m_gridSearch.Select();
						}
						return true;
					}
					ugrRow = ugrRow.GetSibling(SiblingRow.Next);
				}
			}
			return false;
		}
		#endregion

		private void cmdFindNext_Click(object sender, System.EventArgs e)
		{
			ProcessSearch();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		/// <summary>
		/// Cancelling the close keeps the instance and its search history alive, so ShowMe can show
		/// it again.
		/// </summary>
		private void DSearchInfo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			this.Visible = false;
		}

		private void chkAddSearch_CheckedChanged(object sender, EventArgs e)
		{
			if(((CheckBox)sender).Checked)
			{
				panel1.Visible = true;
			}
			else
			{
				panel1.Visible = false;
			}
		}

		private void btnSearchRPMS_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			this.Hide();
            // Hides the dialog first, then passes the current Find What text and this form's
            // ParentForm to the main window's QuickSearch.
            iCareDocumentManager.DiCareMain.QuickSearch(cboFindWhat.Text, this.ParentForm);
		}
	}
	/// <summary>
	/// Defaults are StartOfField content, All direction and no match case. The empty strLookIn is
	/// not a column key, so a fresh instance scans the three identifier columns.
	/// </summary>
	public class clsPanelSearchInfo
	{
		public string strSearchString;
		public string strLookIn;
		public PanelSearchDirectionEnum searchDirection;
		public PanelSearchContentEnum searchContent;
		public bool bMatchCase = false;

		public clsPanelSearchInfo()
		{
			searchContent = PanelSearchContentEnum.StartOfField;
			strLookIn = "";
			bMatchCase = false;
			searchDirection = PanelSearchDirectionEnum.All;
			strSearchString = "";
		}
	}
}
