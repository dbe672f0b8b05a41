/*
 * Lets the user pick a search string, a direction and a case option, then moves the selection of
 * the rich text control handed to ShowMe to the next match. Load fills the direction and match
 * combos and stores each enum's value array in the combo's Tag, so a selected index maps back to
 * an enum value. Find Next runs ProcessSearch, which copies the controls into the lazily created
 * clsSearchText, updates the search history and calls Search. Search reads m_searchText and
 * m_richTextBoxPrintCtrl directly, so ShowMe and the SearchText getter must run before it. Closing
 * hides the form, so one instance keeps its settings and history between uses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using RichTextBoxPrintCtrl;

namespace GalvoZa.iCare
{
	/// <summary>
	/// Dialog to enter search text and options, and find all instances in control.
	/// </summary>
	public class DSearchText : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.CheckBox chkMatchCase;
		internal System.Windows.Forms.ComboBox cboSearchDirection;
		internal System.Windows.Forms.ComboBox cboMatch;
		internal System.Windows.Forms.ComboBox cboFindWhat;
		internal System.Windows.Forms.Label lblSearchDirection;
		internal System.Windows.Forms.Label lblMatch;
		internal System.Windows.Forms.Label lblFindWhat;
		internal System.Windows.Forms.Button cmdCancel;
		internal System.Windows.Forms.Button cmdFindNext;
		clsSearchText m_searchText = null;
		RichTextBoxPrintCtrl.RichTextBoxPrintCtrl m_richTextBoxPrintCtrl;
        private System.Windows.Forms.CheckBox chkAddSearch;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public DSearchText()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Creates the settings object on first read; every later read returns that same instance.
		/// </summary>
		public clsSearchText SearchText
		{
			get
			{ 
				if (m_searchText == null)
					m_searchText = new clsSearchText();
				return m_searchText; 
			}
		}


		private void PopulateSearchDirectionCombo()
		{
			this.cboSearchDirection.Items.Clear();

			System.Array values  = System.Enum.GetValues(typeof(SearchDirectionEnum));
			string[] names = System.Enum.GetNames(typeof(SearchDirectionEnum));

			for (int i=0; i < names.Length; i++)
			{
				this.cboSearchDirection.Items.Add(names[i]);
			}

			// Enum.GetNames and Enum.GetValues return members in the same order, so combo item i
			// matches element i of the array kept here.
			this.cboSearchDirection.Tag = values;
			this.cboSearchDirection.SelectedIndex=2;
		} // PopulateSearchDirectionCombo

		private void PopulateSearchContentCombo()
		{
			this.cboMatch.Items.Clear();

			System.Array values  = System.Enum.GetValues(typeof(SearchContentEnum));
			string[] names = System.Enum.GetNames(typeof(SearchContentEnum));

			for (int i=0; i < names.Length; i++)
			{
				this.cboMatch.Items.Add(names[i]);
			}

			this.cboMatch.Tag = values;
			this.cboMatch.SelectedIndex=0;
		} // PopulateSearchContentCombo

		private void ProcessSearch()
		{
			SearchText.strSearchString = this.cboFindWhat.Text;
			System.Array values;

			values = (System.Array)cboSearchDirection.Tag;
			// Turns the selected combo index back into an enum value through the array stored in
			// Tag by the Populate methods, so those must have run first.
			SearchText.searchDirection = (SearchDirectionEnum)values.GetValue(cboSearchDirection.SelectedIndex);
			values = (System.Array)cboMatch.Tag;
			SearchText.searchContent = (SearchContentEnum)values.GetValue(cboMatch.SelectedIndex);
			SearchText.bMatchCase = this.chkMatchCase.Checked;

			// Keeps a most-recent-first history of up to ten strings. With ten entries, a new
			// string goes in at index 0 and the eleventh, the oldest, is removed. A string already
			// in the list is left where it is.
			if (!cboFindWhat.Items.Contains(cboFindWhat.Text))
			{
				cboFindWhat.Items.Insert(0, cboFindWhat.Text);
				if (cboFindWhat.Items.Count > 10)
					cboFindWhat.Items.RemoveAt(10);
			}

			Search();
		} // ProcessSearch

		public void ShowMe(RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbpRef)
		{
			m_richTextBoxPrintCtrl = rtbpRef;
			this.CancelButton = cmdCancel;
			this.KeyPreview = true;
			// TopMost together with the modeless Show keeps the dialog above the text window while
			// the user goes on working there.
			this.TopMost = true;
			this.Show();
			// BringToFront for DtextSearch class did not work if place after DNoteEditSearchAdd.ShowDialog()
			// seems to work if placed here
			this.BringToFront();
		}

		public void Search()
		{
			RichTextBoxPrintCtrl.RichTextBoxPrintCtrl rtbpRef = m_richTextBoxPrintCtrl;

			int startPosition=-1;
			// Case sensitivity is taken from the checkbox itself, not from the stored bMatchCase.
			StringComparison compRule=StringComparison.CurrentCultureIgnoreCase;
			if (chkMatchCase.Checked)
				compRule = StringComparison.CurrentCulture;

			if (m_searchText.searchDirection == SearchDirectionEnum.Down)
			{
				if (m_searchText.strSearchString != String.Empty)
				{
					// Starts just past the current selection so a repeated Find Next does not find
					// the same match again; a selection at 5 with length 3 starts the search at 8.
					startPosition = rtbpRef.SelectionStart + rtbpRef.SelectionLength;
					startPosition = rtbpRef.Text.IndexOf(m_searchText.strSearchString,startPosition,compRule);
					if (startPosition != -1)
					{
						rtbpRef.Select(startPosition,m_searchText.strSearchString.Length);
						rtbpRef.ScrollToCaret();
						return;
					}
				}
			}
			else if (m_searchText.searchDirection == SearchDirectionEnum.Up)
			{
				if (m_searchText.strSearchString != String.Empty)
				{
					// Starts one character before the selection. With SelectionStart 0 this gives
					// -1, the search is skipped and the not-found message appears.
					startPosition = rtbpRef.SelectionStart-1;
					if (startPosition >= 0)
						startPosition = rtbpRef.Text.LastIndexOf(m_searchText.strSearchString,startPosition,compRule);
					if (startPosition != -1)
					{
						rtbpRef.Select(startPosition,m_searchText.strSearchString.Length);
						rtbpRef.ScrollToCaret();
						return;
					}
				}
			}
			else if (m_searchText.searchDirection == SearchDirectionEnum.DownThenUp)
			{
				// try searching down
				if (m_searchText.strSearchString != String.Empty)
				{
					// First searches forward from the end of the selection, as in the Down case.
					startPosition = rtbpRef.SelectionStart + rtbpRef.SelectionLength;
					startPosition = rtbpRef.Text.IndexOf(m_searchText.strSearchString,startPosition,compRule);
					if (startPosition != -1)
					{
						rtbpRef.Select(startPosition,m_searchText.strSearchString.Length);
						rtbpRef.ScrollToCaret();
						rtbpRef.Update();
						return;
					}
				}
				// try searching up (actually down, from beginning of text)
				if (m_searchText.strSearchString != String.Empty)
				{
					// If nothing is found forward, the search restarts at position 0, so a match
					// before the caret is found; when the only match is the current selection, it
					// is selected again.
					startPosition = 0;
					startPosition = rtbpRef.Text.IndexOf(m_searchText.strSearchString,startPosition,compRule);
					if (startPosition != -1)
					{
						rtbpRef.Select(startPosition,m_searchText.strSearchString.Length);
						rtbpRef.ScrollToCaret();
						return;
					}
				}
			}
			// Reached when the search string is empty or no match exists in the chosen direction.
			MessageBox.Show("No other occurrences of '" + m_searchText.strSearchString + "' were found.","Text Search Results",
				MessageBoxButtons.OK,MessageBoxIcon.None);
			return;
		} // Search

		private void DSearchInfo_Load(object sender, System.EventArgs e)
		{
			this.Text = "Search";

			PopulateSearchContentCombo();
			PopulateSearchDirectionCombo();
		}

		#region Event Handlers

		private void cmdFindNext_Click(object sender, System.EventArgs e)
		{
			ProcessSearch();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void DSearchInfo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the close and hiding the form keeps the instance, its history and its
			// settings for the next ShowMe.
			e.Cancel = true;
			this.Visible = false;
		}

		#endregion

        /// <summary>
        /// The extra options panel is shown only while this box is checked.
        /// </summary>
        private void chkAddSearch_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                panel1.Visible = true;
            }
            else
            {
                panel1.Visible = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        private void InitializeComponent()
        {
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.cboSearchDirection = new System.Windows.Forms.ComboBox();
            this.lblSearchDirection = new System.Windows.Forms.Label();
            this.cboMatch = new System.Windows.Forms.ComboBox();
            this.lblMatch = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdFindNext = new System.Windows.Forms.Button();
            this.cboFindWhat = new System.Windows.Forms.ComboBox();
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.chkAddSearch = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.Location = new System.Drawing.Point(240, 12);
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.Size = new System.Drawing.Size(96, 24);
            this.chkMatchCase.TabIndex = 21;
            this.chkMatchCase.Text = "Match Case";
            // 
            // cboSearchDirection
            // 
            this.cboSearchDirection.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboSearchDirection.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSearchDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchDirection.Location = new System.Drawing.Point(64, 12);
            this.cboSearchDirection.Name = "cboSearchDirection";
            this.cboSearchDirection.Size = new System.Drawing.Size(168, 21);
            this.cboSearchDirection.TabIndex = 20;
            // 
            // lblSearchDirection
            // 
            this.lblSearchDirection.AutoSize = true;
            this.lblSearchDirection.Location = new System.Drawing.Point(8, 12);
            this.lblSearchDirection.Name = "lblSearchDirection";
            this.lblSearchDirection.Size = new System.Drawing.Size(44, 13);
            this.lblSearchDirection.TabIndex = 19;
            this.lblSearchDirection.Text = "Search:";
            // 
            // cboMatch
            // 
            this.cboMatch.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cboMatch.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboMatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMatch.Location = new System.Drawing.Point(64, 39);
            this.cboMatch.Name = "cboMatch";
            this.cboMatch.Size = new System.Drawing.Size(168, 21);
            this.cboMatch.TabIndex = 18;
            this.cboMatch.Visible = false;
            // 
            // lblMatch
            // 
            this.lblMatch.AutoSize = true;
            this.lblMatch.Location = new System.Drawing.Point(8, 39);
            this.lblMatch.Name = "lblMatch";
            this.lblMatch.Size = new System.Drawing.Size(40, 13);
            this.lblMatch.TabIndex = 17;
            this.lblMatch.Text = "Match:";
            this.lblMatch.Visible = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(352, 40);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdFindNext
            // 
            this.cmdFindNext.Location = new System.Drawing.Point(352, 8);
            this.cmdFindNext.Name = "cmdFindNext";
            this.cmdFindNext.Size = new System.Drawing.Size(75, 23);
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
            this.chkAddSearch.Location = new System.Drawing.Point(8, 40);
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
            this.panel1.Location = new System.Drawing.Point(8, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 75);
            this.panel1.TabIndex = 23;
            this.panel1.Visible = false;
            // 
            // DSearchText
            // 
            this.AcceptButton = this.cmdFindNext;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(434, 156);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkAddSearch);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdFindNext);
            this.Controls.Add(this.cboFindWhat);
            this.Controls.Add(this.lblFindWhat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DSearchText";
            this.Text = "DSearchText";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DSearchInfo_Closing);
            this.Load += new System.EventHandler(this.DSearchInfo_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Holds the search settings; a new instance searches DownThenUp, ignores case and has an empty
    /// search string.
    /// </summary>
    public class clsSearchText
	{
		public clsSearchText()
		{
			this.searchContent = SearchContentEnum.WholeWord;
			this.bMatchCase = false;
			this.searchDirection = SearchDirectionEnum.DownThenUp;
			this.strSearchString = "";
		}

		public string strSearchString;
		public SearchDirectionEnum searchDirection;
		public SearchContentEnum searchContent;
		public bool bMatchCase = false;
	} // clsSearchText
}
